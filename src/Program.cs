/*
 * Runs the Int15_CE form on the main thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Velrelin
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Int15_CE());
		}
	}
}
