/*
 * Reads print destinations through libcups by P/Invoke. Both public methods fetch the whole native
 * destination array, copy out what they need as managed strings, then free the array before
 * returning. GetPrinterStatus also turns the printer-state option into a display label.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace PrinterAPI
{
	// The printers and their states as this machine's print system, CUPS, gives them.
	public class Printer
	{
		// cups_dest_t
		private struct CupsDest
		{
			public IntPtr name;
			public IntPtr instance;
			public int is_default;
			public int num_options;
			public IntPtr options;
		}

		[DllImport("libcups")]
		private static extern int cupsGetDests(out IntPtr dests);

		[DllImport("libcups")]
		private static extern void cupsFreeDests(int num_dests, IntPtr dests);

		[DllImport("libcups")]
		private static extern IntPtr cupsGetDest(string name, string instance, int num_dests, IntPtr dests);

		[DllImport("libcups")]
		private static extern IntPtr cupsGetOption(string name, int num_options, IntPtr options);

		public static ArrayList GetPrinterList()
		{
			ArrayList printerList = new ArrayList();
			IntPtr dests;
			int count = cupsGetDests(out dests);
			for (int i = 0; i < count; i++)
			{
				// Destinations sit back to back in one native block, so entry i starts i struct
				// sizes past the base pointer.
				CupsDest dest = (CupsDest)Marshal.PtrToStructure(dests + i * Marshal.SizeOf(typeof(CupsDest)), typeof(CupsDest));
				printerList.Add(Marshal.PtrToStringAnsi(dest.name));
			}
			cupsFreeDests(count, dests);
			return printerList;
		}

		public static string GetPrinterStatus(string name)
		{
			IntPtr dests;
			int count = cupsGetDests(out dests);
			// The returned pointer points into the same array, so it is read before the free
			// below.
			IntPtr found = cupsGetDest(name, null, count, dests);
			string status = "未找到";
			if (found != IntPtr.Zero)
			{
				CupsDest dest = (CupsDest)Marshal.PtrToStructure(found, typeof(CupsDest));
				string state = Marshal.PtrToStringAnsi(cupsGetOption("printer-state", dest.num_options, dest.options));
				string reasons = Marshal.PtrToStringAnsi(cupsGetOption("printer-state-reasons", dest.num_options, dest.options));
				// IPP states 3, 4 and 5 become the idle, printing and stopped labels, and any
				// other value is shown as it came.
				status = state == "3" ? "空闲" : state == "4" ? "正在打印" : state == "5" ? "已停止" : state;
				// Reasons of "none" add nothing, while a paused Label queue yields 已停止 (paused).
				if (reasons != null && reasons != "none")
				{
					status += " (" + reasons + ")";
				}
			}
			cupsFreeDests(count, dests);
			return status;
		}
	}
}
