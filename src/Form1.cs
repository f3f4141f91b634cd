/*
 * Shows a world map in a picture box and marks countries on it with the ASPPainter library.
 * Form1_Load fills a list of names and a parallel coordinate table, and the list box shows the
 * names in the same order, so one index picks the name, its coordinates and, plus one, the number
 * in its overlay file name. Each handler loads World.png and numbered overlays from a Country
 * folder two levels above the working directory, copies an overlay onto the map, draws a red
 * crosshair and swaps the result into pictureBox1. The two buttons walk every country in turn; the
 * second also recolors each overlay before copying it.
 */
using ASPPainterNET;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace WorldMap
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent sets AutoSize mode, so this box takes on the size of each image
		/// assigned to it by the handlers below.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Country names in list-box order; a name's position is the index used into every row of
		/// coords.
		/// </summary>
		private string[] countries;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Four rows indexed like countries: rows 2 and 3 give where an overlay is copied, rows 0
		/// and 1 give where the crosshair lines cross.
		/// </summary>
		private int[][] coords;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// All controls and event hookups come from InitializeComponent; the data arrays stay null
		/// until the Load event fills them.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not when called from
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(733, 372);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(24, 399);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(80, 69);
			this.listBox1.TabIndex = 1;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 384);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(96, 96);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Country";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Font = new System.Drawing.Font("Courier New", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkLabel1.Location = new System.Drawing.Point(184, 392);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(416, 88);
			this.linkLabel1.TabIndex = 3;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "DOTNET.ASPPAINTER.COM";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(24, 480);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 4;
			this.button1.Text = "Slide Show";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(112, 480);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 5;
			this.button2.Text = "No border";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 502);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form1";
			this.Text = "World Map. ASPPainter .NET 2.0";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Blocks, running the message loop until this form closes.
			Application.Run(new Form1 ());
		}

		/// <summary>
		/// Opens the address in whatever handler the system has registered for it.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string targetURL = "http://dotnet.asppainter.com";
			System.Diagnostics.Process.Start(targetURL);
		}

		/// <summary>
		/// Runs before the form is first shown, so both arrays exist before the list box can raise
		/// a selection or a button can be clicked.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			countries = new string[210]{
				"Russia",
				"Kazakstan",
				"Mongolia",
				"China",
				"Australia",
				"Canada",
				"United States",
				"Greenland",
				"Iceland",
				"Ireland",
				"United Kingdom",
				"France",
				"Spain",
				"Portugal",
				"Algeria",
				"Italy",
				"Krait",
				"Germany",
				"Poland",
				"Belarus",
				"Finland",
				"Mexico",
				"Cuba",
				"Brazil",
				"Sweden",
				"Norway",
				"Japan",
				"India",
				"Sri Lanka",
				"South Africa",
				"Morocco",
				"Western Sahara",
				"Mauritania",
				"Senegal",
				"Guinea-Bissau",
				"Guinea",
				"Sierra Leone",
				"Liberia",
				"Abidjan",
				"Ghana",
				"Togo",
				"Benin",
				"Nigeria",
				"Cameroon",
				"Equatorial Guinea",
				"Gabon",
				"Congo",
				"Zaire",
				"Angola",
				"Namibia",
				"Botswana",
				"Zimbabwe",
				"Mozambique",
				"Madagascar",
				"Zambia",
				"Tanzania",
				"Kenya",
				"Somalia",
				"Djibouti",
				"Ethiopia",
				"Sudan",
				"Egypt",
				"Libya",
				"Tunisia",
				"Mali",
				"Niger",
				"Chad",
				"Central African Republic",
				"Uganda",
				"Lesotho",
				"Swaziland",
				"Malawi",
				"Rwanda",
				"Burundi",
				"Burkina Faso",
				"Greece",
				"Turkey",
				"Syria",
				"Lebanon",
				"Israel",
				"Jordan",
				"Iraq",
				"Saudi Arabia",
				"Yemen",
				"Oman",
				"United Arab Emirates",
				"Qatar",
				"Bahrain",
				"Kuwait",
				"Iran",
				"Cyprus",
				"Turkmenistan",
				"Pakistan",
				"Albania",
				"Yugoslavia",
				"Nepal",
				"Bhutan",
				"Bangladesh",
				"Miena",
				"Thailand",
				"Laos",
				"Vietnam",
				"Bulgaria",
				"Romania",
				"Hungary",
				"Czech Republic",
				"Slovakia",
				"Lithuania",
				"Latvia",
				"Estonia",
				"Afghanistan",
				"Ukraine",
				"Moldova",
				"Cambodia",
				"Malaysia",
				"Malazia",
				"Switzerland",
				"Austria",
				"Netherlands",
				"Belgium",
				"Luxembourg",
				"Denmark",
				"Uzbekistan",
				"Kyrgyzstan",
				"Tajikistan",
				"Georgia",
				"Azerbaijan",
				"Armenia",
				"Jamaica",
				"Haiti",
				"Dominica",
				"Guatemala",
				"Belize",
				"El Salvador",
				"Honduras",
				"Nicaragua",
				"Costa Rica",
				"Panama",
				"San Chuan",
				"Colombia",
				"Venezuela",
				"Guyana",
				"Suriname",
				"French Guiana",
				"Ecuador",
				"Peru",
				"Bolivia",
				"Chile",
				"Paraguay",
				"Argentina",
				"Uruguay",
				"Antarctica",
				"Indonesia",
				"New Zealand",
				"New Caledonia",
				"Vanuatu",
				"Fiji",
				"Papua New Guinea",
				"Solomon Islands",
				"Philippines",
				"Palau",
				"Guam",
				"Northern Mariana Islands",
				"Micronesia",
				"Nauru",
				"Kiribati",
				"Tuvalu",
				"Taiwan",
				"Maldives",
				"Comoros",
				"Mauritius",
				"Reunion",
				"Seychelles",
				"Sao Tome and Principe",
				"Kanar Islands",
				"Grenada",
				"Barbados",
				"Saint Vincent and the Grenadines",
				"Saint Lucia",
				"Martinique",
				"Dominican Republic",
				"Guadeloupe",
				"Antigua and Barbuda",
				"Saint Kitts and Nevis",
				"Anguilla",
				"Verging Island",
				"British Virgin Islands",
				"The Bahamas",
				"Turks and Caicos Islands",
				"Cayman Islands",
				"Bermuda",
				"American Samoa",
				"Cook Islands",
				"French Polynesia",
				"Falkland Islands (Islas Malvinas)",
				"Eritrea",
				"Korea, North",
				"Korea, South",
				"Liechtenstein",
				"Malta",
				"Monaco",
				"Singapore",
				"Slovenia",
				"Tonga",
				"Tokelau",
				"Andorra",
				"Brunei",
				"Cape Verde",
				"Trinidad and Tobago",
				"The Gambia"};
			// Every stored value is divided by three with integer division when used, e.g. 1548
			// becomes 516 and 1 becomes 0.
			coords = new int[4][]{
									 new int[]{
												  1548,1428,1633,1670,1875,652,413,889,975,1019,
												  1048,1059,1042,1019,1077,1140,1147,1116,1167,
												  1210,1183,443,582,726,1146,1136,1866,1554,1565,
												  1211,1025,979,998,972,972,998,991,1008,1029,
												  1058,1069,1079,1118,1146,1125,1138,1155,1209,
												  1170,1169,1212,1243,1280,1353,1242,1281,1297,
												  1350,1327,1310,1253,1257,1167,1121,1037,1116,
												  1176,1189,1266,1234,1254,1275,1250,1250,1054,
												  1196,1257,1287,1275,1271,1285,1323,1333,1358,
												  1405,1395,1374,1370,1348,1381,1258,1403,1481,
												  1179,1180,1566,1607,1612,1657,1685,1701,1715,
												  1206,1205,1169,1147,1170,1186,1192,1195,1457,
												  1237,1221,1710,1697,1776,1102,1134,1093,1090,
												  1095,1112,1421,1486,1474,1308,1339,1324,591,617,
												  635,509,521,518,532,540,544,569,658,612,652,699,
												  717,733,576,602,668,662,712,692,736,1075,1801,
												  2036,2070,2098,2158,1987,2053,1824,1904,1956,1959,
												  2053,2085,2138,2140,1735,1520,1332,1415,1402,1380,
												  1106,975,687,698,688,689,689,687,686,686,681,679,
												  669,668,601,628,569,682,3,71,98,750,1305,1793,1807,
												  1121,1148,1099,1710,1145,2160,3,1072,1775,916,685,970
										  },
									 new int[]{
												  126,211,215,289,724,113,208,55,98,175,170,207,264,
												  270,349,248,283,185,185,172,96,379,394,616,115,74,
												  271,379,495,746,324,376,406,448,464,475,487,502,493,
												  496,483,476,481,495,532,554,555,577,625,699,705,680,
												  666,680,638,593,543,499,465,485,460,350,356,307,436,
												  429,438,502,536,756,734,638,561,569,460,272,272,304,
												  308,324,325,317,379,436,403,378,369,364,341,316,301,
												  272,332,258,239,347,354,381,410,453,419,428,246,227,
												  212,197,206,160,151,139,306,208,219,458,519,522,224,
												  214,179,194,203,157,254,257,275,247,265,267,419,414,
												  411,437,426,451,445,457,477,488,419,513,496,514,521,
												  526,559,605,666,831,713,814,778,1043,575,844,696,679,
												  669,590,610,468,490,453,444,503,563,532,641,413,526,
												  629,690,696,596,544,347,466,460,455,450,445,439,434,
												  429,424,419,414,419,376,394,406,320,643,621,688,909,
												  443,264,291,219,294,244,537,228,728,572,249,515,431,
												  474,453
										  },
									 new int[]{
												  1171,1319,1541,1487,1740,368,94,776,955,1010,1035,
												  1039,1013,1010,1012,1103,1137,1097,1139,1186,1158,
												  373,553,607,1121,1091,1833,1479,1558,1163,988,961,
												  961,957,964,972,983,993,1012,1045,1063,1069,1081,
												  1118,1118,1120,1134,1140,1137,1136,1185,1220,1250,
												  1328,1199,1247,1275,1319,1323,1269,1199,1212,1121,
												  1109,990,1066,1148,1154,1248,1226,1251,1266,1244,
												  1245,1030,1179,1213,1274,1272,1267,1273,1293,1272,
												  1327,1382,1378,1372,1369,1343,1318,1255,1366,1430,
												  1174,1168,1544,1598,1596,1626,1661,1675,1685,1191,
												  1178,1154,1131,1156,1172,1172,1182,1420,1185,1210,
												  1695,1685,1745,1100,1117,1083,1078,1096,1107,1376,
												  1463,1451,1285,1330,1309,586,610,625,497,517,511,
												  515,525,534,551,654,575,611,684,705,726,562,560,635,
												  634,684,647,721,421,1655,1985,2066,2098,2150,1936,
												  2034,1790,1896,1955,1957,2003,2085,2137,2140,1729,
												  1517,1331,1414,1401,1350,1105,964,683,697,687,688,
												  688,687,685,685,681,679,668,667,589,626,567,681,2,
												  70,88,742,1288,1776,1797,1120,1148,1098,1709,1139,
												  2160,3,1070,1772,916,682,961
										  },
									 new int[]{
												  10,161,183,174,624,2,62,1,90,162,140,190,240,252,
												  288,218,278,164,165,157,69,318,384,510,75,13,229,
												  298,480,703,295,353,356,430,458,458,477,488,473,469,
												  469,460,451,455,521,532,522,510,588,667,672,657,621,
												  632,605,554,515,463,459,447,385,325,314,286,371,
												  382,382,470,518,748,728,613,555,564,441,255,252,286,
												  304,314,313,285,321,414,372,365,365,363,336,269,298,
												  246,287,248,224,333,349,361,347,404,390,384,237,209,
												  208,190,200,153,142,134,277,180,205,444,501,499,213,
												  205,174,188,197,151,225,243,254,238,253,255,417,408,
												  408,422,419,446,436,442,469,480,417,460,466,488,506,
												  507,537,548,616,670,683,700,759,985,508,791,691,679,
												  662,566,594,416,480,452,440,496,563,526,641,407,497,
												  629,688,695,579,536,341,461,454,453,449,443,438,433,
												  423,426,419,417,422,358,394,408,319,642,620,679,906,
												  422,246,276,218,294,243,536,219,728,572,248,512,430,
												  472,450
										  }
								 };
			// GetUpperBound(0) is the last index, 209 here, so the inclusive test adds all 210
			// names in array order.
			for(int i = 0 ; i <= countries.GetUpperBound(0) ; i++)
				listBox1.Items.Add(countries[i]);
		
		}

		/// <summary>
		/// Builds one frame for the selected country: the world map with that country's overlay
		/// copied on and a red crosshair through it.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int country = listBox1.SelectedIndex;
			// The data folder is the working directory's grandparent; for a working directory
			// ending in app\bin\Debug it is the app folder.
			string currentDirectory = Directory.GetCurrentDirectory();
			DirectoryInfo parentDirectory = Directory.GetParent(currentDirectory);
			DirectoryInfo grandparentDirectory = Directory.GetParent(parentDirectory.ToString());
			string dataDirectory = grandparentDirectory.ToString();
			int x,y,crosshairX,crosshairY;
			// For the first entry this gives x = 1171/3 = 390 and y = 10/3 = 3, while the
			// crosshair falls at 1548/3 = 516 and 126/3 = 42.
			x = coords[2][country]/3;
			y = coords[3][country]/3;
			crosshairX = coords[0][country]/3;
			crosshairY = coords[1][country]/3;
			ASPPainter p = new ASPPainter();
			p.LoadFile(dataDirectory + "\\Country\\World.png");
			int width, height;
			// The map's size is read now, while the map is the loaded image, because the crosshair
			// lines later span its full width and height.
			width = p.Width();
			height = p.Height();
			// Image slot 1 receives the overlay so that slot 0 keeps the map.
			p.SetImageIndex(1);
			p.SetColor(System.Drawing.Color.Red);
			// Overlay files are numbered from one, so list index 0 loads 1.png.
			p.LoadFile(dataDirectory + "\\Country\\" + (country+1).ToString() + ".png");
			int xwidth, xheight;
			xwidth = p.Width();
			xheight = p.Height();
			// Indices 0 and 1, the position x,y and the overlay's own width and height are passed,
			// so the whole overlay lands on the map at that point.
			p.Copy(0,1,x,y,0,0,xwidth,xheight);
			p.SetImageIndex(0);
			// One horizontal and one vertical line over the whole map meet at the country's
			// crosshair point.
			p.DrawLine(0,crosshairY,width,crosshairY);
			p.DrawLine(crosshairX,0,crosshairX,height);
			// Turns the finished slot 0 image into a stream the picture box can load.
			System.IO.Stream s = p.SaveToStream();
			// Image.FromStream needs its stream to stay open for as long as the image is shown, so
			// the stream must not be disposed here. The image it replaces is disposed at once.
			Image old = pictureBox1.Image;
			pictureBox1.Image = Image.FromStream(s);
			old.Dispose();
			// Frees the painter's images; the picture box now holds its own Image made from the
			// stream.
			p.Destroy();
		}

		/// <summary>
		/// Shows every country in order as one frame each, adding each overlay to a shared canvas,
		/// then ends on the canvas with all countries and no crosshair.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			button1.Text = "Wait!";
			ASPPainter p = new ASPPainter();
			string currentDirectory = Directory.GetCurrentDirectory();
			DirectoryInfo parentDirectory = Directory.GetParent(currentDirectory);
			DirectoryInfo grandparentDirectory =Directory.GetParent(parentDirectory.ToString());
			string dataDirectory = grandparentDirectory.ToString();
			p.LoadFile(dataDirectory+"\\Country\\World.png");
			int width, height;
			width = p.Width();
			height=p.Height();
			// Create receives the width and height just read from World.png, so the canvas the
			// overlays go onto has the map's size and the crosshair lines span it.
			p.SetBKColor(0,0,255,255);
			p.Create(width,height);
			int i;
			int count = countries.GetUpperBound(0);
			int x,y,crosshairX,crosshairY,xwidth,xheight;
			System.IO.Stream s;
			Image old;
			// count starts at 209, so the loop covers indices 0 through 209.
			for(i=0 ; i<=count; i++)
			{
				count = countries.GetUpperBound(0);
				x = coords[2][i]/3;
				y = coords[3][i]/3;
				crosshairX = coords[0][i]/3;
				crosshairY = coords[1][i]/3;
				p.SetImageIndex(1);
				p.LoadFile(dataDirectory+"\\Country\\"+(i+1).ToString()+".png");
				xwidth = p.Width();
				xheight = p.Height();
				// Copies into slot 0, so each country stays on the canvas and the picture fills up
				// as the loop runs.
				p.Copy(0,1,x,y,0,0,xwidth,xheight);
				p.SetImageIndex(0);
				// The crosshair is drawn on clone slot 2 rather than slot 0, so the lines of one
				// frame are not carried into later frames or the final picture.
				p.MakeClone(2);
				p.SetImageIndex(2);
				p.SetColor(System.Drawing.Color.Red);
				p.DrawLine(0,crosshairY,width,crosshairY);
				p.DrawLine(crosshairX,0,crosshairX,height);
				s = p.SaveToStream();
				old = pictureBox1.Image;
				pictureBox1.Image = Image.FromStream(s);
				old.Dispose();
				// The loop never returns to the message loop, so without an immediate repaint only
				// the last frame would appear.
				pictureBox1.Refresh();
			}
			// Slot 0 holds every copied country and no crosshair; it becomes the final picture.
			p.SetImageIndex(0);
			System.IO.Stream s2 = p.SaveToStream();
			old = pictureBox1.Image;
			pictureBox1.Image = Image.FromStream(s2);
			old.Dispose();
			pictureBox1.Refresh();
			p.Destroy();
			// Restores the caption that was replaced with "Wait!" at the start.
			button1.Text = "Slide Show";
		}

		/// <summary>
		/// Runs the same slide show as button1_Click, except that before copying, each overlay's
		/// color closest to black is changed to cyan.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			button1.Text = "Wait!";
			ASPPainter p = new ASPPainter();
			string currentDirectory = Directory.GetCurrentDirectory();
			DirectoryInfo parentDirectory = Directory.GetParent(currentDirectory);
			DirectoryInfo grandparentDirectory =Directory.GetParent(parentDirectory.ToString());
			string dataDirectory = grandparentDirectory.ToString();
			p.LoadFile(dataDirectory+"\\Country\\World.png");
			int width, height;
			width = p.Width();
			height=p.Height();
			p.SetBKColor(0,0,255,255);
			p.Create(width,height);
			int i;
			int count = countries.GetUpperBound(0);
			int x,y,crosshairX,crosshairY,xwidth,xheight;
			System.IO.Stream s;
			Image old;
			for(i=0 ; i<=count; i++)
			{
				count = countries.GetUpperBound(0);
				x = coords[2][i]/3;
				y = coords[3][i]/3;
				crosshairX = coords[0][i]/3;
				crosshairY = coords[1][i]/3;
				p.SetImageIndex(1);
				p.LoadFile(dataDirectory+"\\Country\\"+(i+1).ToString()+".png");
				// Color slot 4 is set to black, and GetNearestColor(2) is called with that color
				// current.
				p.SetColorIndex(4);
				p.SetColor(0,0,0);
				p.GetNearestColor(2);
				// Slot 3 is set to cyan and ChangeColor(2,3) is called, changing the overlay's
				// black-nearest color to cyan before the copy below.
				p.SetColorIndex(3);
				p.SetColor(0,255,255);
				p.ChangeColor(2,3);
				// Switches the current color slot back to 0 before the copy and the red crosshair
				// drawing.
				p.SetColorIndex(0);
				xwidth = p.Width();
				xheight = p.Height();
				p.Copy(0,1,x,y,0,0,xwidth,xheight);
				p.SetImageIndex(0);
				// As in the first slide show, the crosshair goes on clone slot 2 so slot 0 keeps
				// only the recolored countries.
				p.MakeClone(2);
				p.SetImageIndex(2);
				p.SetColor(System.Drawing.Color.Red);
				p.DrawLine(0,crosshairY,width,crosshairY);
				p.DrawLine(crosshairX,0,crosshairX,height);
				s = p.SaveToStream();
				old = pictureBox1.Image;
				pictureBox1.Image = Image.FromStream(s);
				old.Dispose();
				pictureBox1.Refresh();
			}
			// The final frame is slot 0, holding every recolored country with no crosshair.
			p.SetImageIndex(0);
			System.IO.Stream s2 = p.SaveToStream();
			old = pictureBox1.Image;
			pictureBox1.Image = Image.FromStream(s2);
			old.Dispose();
			pictureBox1.Refresh();
			// The last picture stays in pictureBox1 after the painter's images are freed.
			p.Destroy();
			button1.Text = "Slide Show";
		}
	}
}
