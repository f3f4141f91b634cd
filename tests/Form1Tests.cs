/*
 * Each test opens Form1, drives its list box or buttons, and reads pixels of the bitmap shown in
 * pictureBox1. Pixel positions come from the form's private coords arrays, read by reflection and
 * divided by three. The tests treat row 0 as the x of the crosshair's vertical line, row 1 as the
 * y of its horizontal line, and rows 2 and 3 as the outline's top-left corner.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WorldMap.Tests
{
	/// <summary>
	/// Drives Form1 as a user would, and reads the shown map at places computed from its coords.
	/// </summary>
	public class Form1Tests
	{
		/// <summary>
		/// Index into both countries and coords; AssertFinishedMap treats it as the last country
		/// drawn.
		/// </summary>
		private const int Gambia = 209;
		/// <summary>
		/// The colour expected wherever no outline or crosshair covers the map.
		/// </summary>
		private static readonly Color Canvas = Color.FromArgb(0, 255, 255);

		private static Form1 Open()
		{
			// Form1 finds Country/ two levels above the working directory, so run in src/bin/Debug.
			string tests = AppDomain.CurrentDomain.BaseDirectory;
			// Goes up three levels from the test output folder. This must run before new Form1,
			// because the form reads files relative to the working directory.
			Directory.SetCurrentDirectory(Path.Combine(tests, "..", "..", "..", "src", "bin", "Debug"));
			Form1 form = new Form1();
			form.Show();
			return form;
		}

		private static T Field<T>(Form1 form, string name)
		{
			// A renamed field makes GetField return null, and the test then fails with a
			// NullReferenceException.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static Bitmap Map(Form1 form)
		{
			return (Bitmap)((PictureBox)form.Controls["pictureBox1"]).Image;
		}

		private static void AssertPixel(Color expected, Form1 form, int x, int y)
		{
			Assert.Equal(expected.ToArgb(), Map(form).GetPixel(x, y).ToArgb());
		}

		/// <summary>
		/// The last country's outline stands on the canvas with its frame in this colour, its
		/// interior white, and no crosshair left below it.
		/// </summary>
		private static void AssertFinishedMap(Form1 form, Color frame)
		{
			int[][] coords = Field<int[][]>(form, "coords");
			int x = coords[2][Gambia] / 3, y = coords[3][Gambia] / 3;
			AssertPixel(frame, form, x, y);
			// The pixel one step diagonally inside the frame corner must be interior.
			AssertPixel(Color.White, form, x + 1, y + 1);
			// A canvas pixel on the bottom row at the crosshair's x shows that the crosshair was
			// erased.
			AssertPixel(Canvas, form, coords[0][Gambia] / 3, Map(form).Height - 1);
		}

		[Fact]
		public void StartShowsTheMapAndListsEveryCountryInOrder()
		{
			using (Form1 form = Open())
			{
				Assert.Equal(new Size(733, 372), Map(form).Size);
				ListBox list = (ListBox)form.Controls["listBox1"];
				Assert.Equal(Field<string[]>(form, "countries"), list.Items.Cast<string>());
				Assert.Equal("Slide Show", form.Controls["button1"].Text);
				Assert.Equal("No border", form.Controls["button2"].Text);
				Assert.NotNull(form.Controls["linkLabel1"]);
			}
		}

		[Fact]
		public void SelectingACountryPlacesItsOutlineAndARedCrosshair()
		{
			using (Form1 form = Open())
			{
				int[][] coords = Field<int[][]>(form, "coords");
				((ListBox)form.Controls["listBox1"]).SelectedIndex = Gambia;
				AssertPixel(Color.Black, form, coords[2][Gambia] / 3, coords[3][Gambia] / 3);
				AssertPixel(Color.Red, form, 0, coords[1][Gambia] / 3);
				AssertPixel(Color.Red, form, coords[0][Gambia] / 3, Map(form).Height - 1);
			}
		}

		[Fact]
		public void SlideShowShowsEachCrosshairThenTheFinishedMap()
		{
			using (Form1 form = Open())
			{
				int[][] coords = Field<int[][]>(form, "coords");
				int frame = 0, crosshairs = 0;
				// Assumes one paint per country, in list order. Frame n counts as a crosshair when
				// the top row is red at country n's x.
				form.Controls["pictureBox1"].Paint += delegate
				{
					if (frame < coords[0].Length && Map(form).GetPixel(coords[0][frame] / 3, 0).ToArgb() == Color.Red.ToArgb())
						crosshairs++;
					frame++;
				};
				((Button)form.Controls["button1"]).PerformClick();
				Assert.Equal(coords[0].Length, crosshairs);
				AssertFinishedMap(form, Color.Black);
			}
		}

		[Fact]
		public void NoBorderRecoloursEachOutlineFrameToTheCanvasColour()
		{
			using (Form1 form = Open())
			{
				((Button)form.Controls["button2"]).PerformClick();
				AssertFinishedMap(form, Canvas);
			}
		}
	}
}
