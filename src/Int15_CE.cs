/*
 * Builds a diagnostics form that opens a device link through I15_functions when it loads and
 * closes it when the form closes. Every query fills a stack-allocated I15_functions.TRegisters
 * with a function code in ax, passes its address to I15_functions.Int15, and on success reads
 * results back from the same struct into a label. Refresh_Click runs the five queries in a fixed
 * order, each preceded by I15_functions.Sleep(100). WDReset_Click is the only other command, bound
 * to its own button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velrelin 
{
    public partial class Int15_CE : System.Windows.Forms.Form
	{
		public Int15_CE()
		{
			InitializeComponent();
		}

		private void Velrelin_Load(object sender, EventArgs e)
		{
			pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
			// hDevice is reset to -1 before opening; the first refresh runs only when Open_Int15dl
			// returns true, otherwise the ID label reports the failure.
			I15_functions.hDevice = new IntPtr(-1);

			if ( I15_functions.Open_Int15dl() == true)
				Refresh_Click(sender, e);
			else
				ID.Text = "Can't Open Int15";
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Pen pen = new Pen(Color.Black);
			// Scale maps half the height onto 0..256 of blue, so the top half brightens and the
			// bottom half darkens; with Height 254, scale is about 2.016.
			double scale = 512d / pictureBox1.Height;

			for (int y = 0; y < pictureBox1.Height / 2; y++)
			{
				pen.Color = Color.FromArgb(0, 0, (int)(y * scale) % 256);
				graphics.DrawLine(pen, 0, y, pictureBox1.Width - 1, y);
			}
			for (int y = pictureBox1.Height / 2; y < pictureBox1.Height; y++)
			{
				// The modulo binds before the subtraction: at y=127, (int)(127*scale) is 256, 256
				// % 256 is 0, so the row starts at 255 and falls to 1 at y=253.
				pen.Color = Color.FromArgb(0, 0, 255 - (int)(y * scale) % 256);
				graphics.DrawLine(pen, 0, y, pictureBox1.Width - 1, y);
			}
			pen.Dispose();
		}

		private void Velrelin_Closed(object sender, EventArgs e)
		{
			I15_functions.Close_Int15dl();
		}

		private unsafe void Temperature_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			regs.ax = 0x78EC;

			if (I15_functions.Int15((IntPtr)(&regs)))
			{
				TemperatureSensor = regs.cx;
				// The CPU reading is divided by 8 with integer division, e.g. dx=360 gives 45; the
				// 128 check below is applied after that division.
				TemperatureCPU = regs.dx / 8;

				if (TemperatureSensor == 128)
					TSensor.Text = "T°C Sensor = N/A";
				else
					TSensor.Text = "T°C Sensor = " + TemperatureSensor.ToString();

				if (TemperatureCPU == 128)
					TCPU.Text = "T°C CPU = N/A";
				else
					TCPU.Text = "T°C CPU = " + TemperatureCPU.ToString();
			}
			else
			{
				TSensor.Text = "Error Reading T° Sensor";
				TCPU.Text = "Error Reading T° CPU";
			}
		}

		private unsafe void SerNum_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			regs.ax = 0x78E3;

			if (I15_functions.Int15((IntPtr)(&regs)))
			{
				// Three 16-bit registers are combined as bx + cx*2^16 + dx*2^32 in a double, then
				// cut into five groups of three decimal digits.
				double serial = regs.bx + regs.cx * 65536d + regs.dx * 4294967296d;
				int group1 = (int)(serial / 1e12);
				double rest = serial - group1 * 1e12;
				int group2 = (int)(rest / 1e9);
				rest -= group2 * 1e9;
				int group3 = (int)(rest / 1e6);
				rest -= group3 * 1e6;
				int group4 = (int)(rest / 1000d);
				// Worked through with serial 1,234,567,890,123: groups 1, 234, 567, 890, 123,
				// shown as 001.234.567.890.123.
				int group5 = (int)(rest - group4 * 1000d);

				SerNum.Text = "Serial Number: ";
				SerNum.Text += group1.ToString("000");
				SerNum.Text += ".";
				SerNum.Text += group2.ToString("000");
				SerNum.Text += ".";
				SerNum.Text += group3.ToString("000");
				SerNum.Text += ".";
				SerNum.Text += group4.ToString("000");
				SerNum.Text += ".";
				SerNum.Text += group5.ToString("000");
			}
			else
			{
				SerNum.Text = "Error Reading Serial Number";
			}
		}

		private unsafe void Date_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			regs.ax = 0x78E5;

			if (I15_functions.Int15((IntPtr)(&regs)))
			{
				ProdDate.Text = "Production Date: ";
				// cl, then ch, are padded to two digits and bx to four, joined with dots in that
				// order.
				ProdDate.Text += regs.cl.ToString("00");
				ProdDate.Text += ".";
				ProdDate.Text += regs.ch.ToString("00");
				ProdDate.Text += ".";
				ProdDate.Text += regs.bx.ToString("0000");
			}
			else
			{
				ProdDate.Text = "Error reading production date";
			}
		}

		private unsafe void Info2_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			regs.ax = 0x78E9;

			if (I15_functions.Int15((IntPtr)(&regs)))
			{
				Info2.Text = "Board type   : ";
				// al is read as a letter code; 0xFF is reported as Empty and any other unlisted
				// letter as Unknown.
				switch ((char)regs.al)
				{
					case 'M':
						Info2.Text += "MSM";
						break;
					case 'E':
						Info2.Text += "MSE";
						break;
					case 'C':
						Info2.Text += "CUSTOM";
						break;
					case 'W':
						Info2.Text += "MSWS";
						break;
					case 'S':
						Info2.Text += "SLOT";
						break;
					case 'X':
						Info2.Text += "SMART";
						break;
					case '\xFF':
						Info2.Text += "Empty";
						break;
					default:
						Info2.Text += "Unknown";
						break;
				}

				Info2.Text += "\r\nCPU type     : ";
				// di is matched as a number, with 255 again shown as Empty.
				switch (regs.di)
				{
					case 1:
						Info2.Text += "ELAN 3x0";
						break;
					case 2:
						Info2.Text += "ELAN 400";
						break;
					case 3:
						Info2.Text += "486SLC";
						break;
					case 4:
						Info2.Text += "486DX";
						break;
					case 5:
						Info2.Text += "P5";
						break;
					case 6:
						Info2.Text += "PPro";
						break;
					case 7:
						Info2.Text += "P-II";
						break;
					case 8:
						Info2.Text += "P-III";
						break;
					case 9:
						Info2.Text += "ELAN520";
						break;
					case 10:
						Info2.Text += "Pentium-M";
						break;
					case 11:
						Info2.Text += "Geode LX";
						break;
					case 12:
						Info2.Text += "Dual Core 945";
						break;
					case 255:
						Info2.Text += "Empty";
						break;
					default:
						Info2.Text += "Unknown";
						break;
				}

				Info2.Text += "\r\nBoard version: ";
				// Board and BIOS versions are printed as major.minor from bh.bl and ch.cl, with no
				// padding.
				Info2.Text += regs.bh.ToString("0");
				Info2.Text += ".";
				Info2.Text += regs.bl.ToString("0");
				Info2.Text += "\r\nBIOS version : ";
				Info2.Text += regs.ch.ToString("0");
				Info2.Text += ".";
				Info2.Text += regs.cl.ToString("0");
			}
			else
			{
				Info2.Text = "Error reading Info2";
			}
		}

		private unsafe void GetId_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			// All four registers are zeroed, so the call uses function code 0 and only ax is read
			// back.
			regs.ax = 0;
			regs.bx = 0;
			regs.cx = 0;
			regs.dx = 0;

			if (I15_functions.Int15((IntPtr)(&regs)))
			{
				switch (regs.ax)
				{
					case 7:
						ID.Text = "Geode LX800";
						break;
					case 9:
						ID.Text = "Intel 945";
						break;
					default:
						ID.Text = "Unknown";
						break;
				}
			}
			else
			{
				ID.Text = "Error reading chipID";
			}
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			// The order of calls sets the order in which the labels are overwritten.
			I15_functions.Sleep(100);
			GetId_Click(sender, e);
			I15_functions.Sleep(100);
			Temperature_Click(sender, e);
			I15_functions.Sleep(100);
			SerNum_Click(sender, e);
			I15_functions.Sleep(100);
			Date_Click(sender, e);
			I15_functions.Sleep(100);
			Info2_Click(sender, e);
		}

		private unsafe void WDReset_Click(object sender, EventArgs e)
		{
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			regs.ax = 0x78EB;
			// bl is set to 2, the same number of seconds as the success message shows; bh is
			// cleared.
			regs.bl = 2;
			regs.bh = 0;
			if (I15_functions.Int15((IntPtr)(&regs)))
				ID.Text = "Watch DOG must reset in 2 sec.";
			else
				ID.Text = "Error resetting Watch DOG";
		}
	}
}
