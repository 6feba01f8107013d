using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Velrelin.Tests
{
	// The real form, I15_functions and the coredll.dll stand-in, on a board file of each test's own.
	public class Int15_CETests : IDisposable
	{
		// The sample board of the start command, stubs/board.txt.
		static readonly string[] SampleBoard = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "board.txt"));

		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own temp file, and
		/// Dispose deletes it.
		/// </summary>
		readonly string boardFile = Path.GetTempFileName();
		Int15_CE form;

		public void Dispose()
		{
			// The closing test has already closed its form, so only a form that is still open is
			// closed here.
			if (form != null && !form.IsDisposed)
				form.Close();
			File.Delete(boardFile);
		}

		// Each change takes the place of the sample's line for the same ax; a bare ax drops it.
		void WriteBoard(params string[] changes)
		{
			// A change "78EC 78EC 0000 002A 0193 0000" drops the sample's 78EC line and appends
			// itself. A bare "78E5" drops that line and appends nothing.
			File.WriteAllLines(boardFile, SampleBoard
				.Where(line => !changes.Any(change => line.StartsWith(change.Substring(0, 4))))
				.Concat(changes.Where(change => change.Length > 4)));
		}

		void Show(string board)
		{
			// This is set before the form is built so the first read sees this board; null removes
			// the variable.
			Environment.SetEnvironmentVariable("INT15_BOARD", board);
			form = new Int15_CE();
			form.Show();
		}

		void Start(params string[] changes)
		{
			WriteBoard(changes);
			Show(boardFile);
		}

		string Label(string name)
		{
			// Controls[name] finds a direct child by Name; a missing name gives null here and then
			// a NullReferenceException.
			return form.Controls[name].Text;
		}

		void Click(string name)
		{
			((Button)form.Controls[name]).PerformClick();
		}

		[Fact]
		public void Start_OpensTheWindowWithItsBlueGradient()
		{
			Start();
			Control picture = form.Controls["pictureBox1"];
			using (Bitmap bitmap = new Bitmap(picture.Width, picture.Height))
			{
				picture.DrawToBitmap(bitmap, new Rectangle(0, 0, picture.Width, picture.Height));
				Assert.Equal("Int15 CE", form.Text);
				Assert.True(form.Visible);
				// Column 10 at rows 0, 64, 127 and 191 shows black at the top, rising to full blue
				// and falling back.
				Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), bitmap.GetPixel(10, 0).ToArgb());
				Assert.Equal(Color.FromArgb(0, 0, 129).ToArgb(), bitmap.GetPixel(10, 64).ToArgb());
				Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bitmap.GetPixel(10, 127).ToArgb());
				Assert.Equal(Color.FromArgb(0, 0, 126).ToArgb(), bitmap.GetPixel(10, 191).ToArgb());
			}
		}

		[Theory]
		[InlineData(null)]
		[InlineData("/")]
		public void Start_WithoutABoard_CantOpenTheDriver(string board)
		{
			// Null leaves INT15_BOARD unset and "/" names a directory, so neither gives a board
			// the driver can open.
			Show(board);
			Assert.Equal("Can't Open Int15", Label("ID"));
			Assert.Equal("T°C Sensor", Label("TSensor"));
		}

		[Theory]
		[InlineData("0007", "Geode LX800")]
		[InlineData("0009", "Intel 945")]
		[InlineData("0008", "Unknown")]
		public void ChipId(string ax, string chip)
		{
			// The second field is the answer's ax, which alone picks the chip name.
			Start("0000 " + ax + " 0000 0000 0000 0000");
			Assert.Equal(chip, Label("ID"));
		}

		[Theory]
		[InlineData("0029 0193", "T°C Sensor = 41", "T°C CPU = 50")]
		[InlineData("0080 0407", "T°C Sensor = N/A", "T°C CPU = N/A")]
		public void Temperatures(string cxdx, string sensor, string cpu)
		{
			// cx 0x0029 shows as 41; the pair 0080 and 0407 shows N/A for both sensors.
			Start("78EC 78EC 0000 " + cxdx + " 0000");
			Assert.Equal(sensor, Label("TSensor"));
			Assert.Equal(cpu, Label("TCPU"));
		}

		[Fact]
		public void SerialNumber_WeighsBxCxDx()
		{
			// dx counts 2^32, cx 2^16 and bx 1, so FFFE, FFFF, FFFF gives 0xFFFEFFFFFFFF =
			// 281470681743359, grouped in thousands with dots.
			Start("78E3 78E3 FFFF FFFF FFFE 0000");
			Assert.Equal("Serial Number: 281.470.681.743.359", Label("SerNum"));
		}

		[Fact]
		public void ProductionDate()
		{
			Start();
			// With no changes, the sample's own 78E5 line supplies this date.
			Assert.Equal("Production Date: 15.06.2009", Label("ProdDate"));
		}

		[Theory]
		[InlineData("784D", "0001", "MSM", "ELAN 3x0")]
		[InlineData("7858", "000C", "SMART", "Dual Core 945")]
		[InlineData("78FF", "00FF", "Empty", "Empty")]
		[InlineData("7851", "000D", "Unknown", "Unknown")]
		public void BoardInfo(string ax, string di, string board, string cpu)
		{
			// bx 0102 and cx 0304 give versions 1.2 and 3.4, one byte per digit, while ax and di
			// pick the board and CPU names.
			Start("78E9 " + ax + " 0102 0304 0000 " + di);
			Assert.Equal("Board type   : " + board + "\r\nCPU type     : " + cpu
				+ "\r\nBoard version: 1.2\r\nBIOS version : 3.4", Label("Info2"));
		}

		[Theory]
		[InlineData("0000", "ID", "Error reading chipID")]
		[InlineData("78EC", "TSensor", "Error Reading T° Sensor")]
		[InlineData("78EC", "TCPU", "Error Reading T° CPU")]
		[InlineData("78E3", "SerNum", "Error Reading Serial Number")]
		[InlineData("78E5", "ProdDate", "Error reading production date")]
		[InlineData("78E9", "Info2", "Error reading Info2")]
		public void AFunctionTheBoardLacks_ShowsItsError(string ax, string label, string error)
		{
			// Dropping the line makes that call fail; 78EC feeds both temperature labels, so both
			// show errors.
			Start(ax);
			Assert.Equal(error, Label(label));
		}

		[Fact]
		public void Refresh_ReadsTheBoardAgain()
		{
			Start();
			// The file is rewritten after start, and only the refresh click makes the form read it
			// again; 0x2A shows as 42.
			WriteBoard("78EC 78EC 0000 002A 0193 0000");
			Click("RefreshInfo");
			Assert.Equal("T°C Sensor = 42", Label("TSensor"));
		}

		[Fact]
		public void WDReset_AsksForAResetInTwoSeconds()
		{
			Start();
			string log = Stderr(() => Click("WDReset"));
			Assert.Contains("Int15 ax=78EB bx=0002", log);
			Assert.Equal("Watch DOG must reset in 2 sec.", Label("ID"));
		}

		[Fact]
		public unsafe void Closing_ClosesTheDriver()
		{
			Start();
			I15_functions.TRegisters regs = new I15_functions.TRegisters();
			// The answer to 78EC keeps ax, so the same registers ask again.
			regs.ax = 0x78EC;
			// The struct lives on the stack, so a plain pointer to it needs no pinning.
			Assert.True(I15_functions.Int15((IntPtr)(&regs)));
			form.Close();
			// Closing the form released the driver handle, so the same request now fails.
			Assert.False(I15_functions.Int15((IntPtr)(&regs)));
		}

		[DllImport("libc")]
		static extern int dup(int fd);

		[DllImport("libc")]
		static extern int dup2(int fd, int fd2);

		[DllImport("libc")]
		static extern int open(string path, int flags);

		[DllImport("libc")]
		static extern int close(int fd);

		// What the coredll.dll stand-in writes to stderr while action runs.
		static string Stderr(Action action)
		{
			string path = Path.GetTempFileName();
			const int O_WRONLY = 1;
			// Stderr is saved, descriptor 2 is pointed at the temp file, and the spare descriptor
			// is closed; finally restores stderr even if action throws.
			int saved = dup(2);
			int file = open(path, O_WRONLY);
			dup2(file, 2);
			close(file);
			try
			{
				action();
			}
			finally
			{
				dup2(saved, 2);
				close(saved);
			}
			// The file is read only after descriptor 2 is restored, so nothing writes to it any
			// more.
			string log = File.ReadAllText(path);
			File.Delete(path);
			return log;
		}
	}
}
