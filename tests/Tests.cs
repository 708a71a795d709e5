/*
 * xUnit tests that run Form1 and Printer against this machine's CUPS queues, find controls by
 * name, and check the listed printers, the initial selection and the text each Get click appends.
 */
using System.Linq;
using System.Windows.Forms;
using PrinterAPI;
using PrinterStatusGet;
using Xunit;

namespace Tests
{
	// Needs the queues of stubs/printers: Label (paused) and Office (idle).
	public class Form1Tests
	{
		[Fact]
		public void ListsThisMachinesPrintersAndSelectsTheFirst()
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				ComboBox list = (ComboBox)form.Controls["PrinterListBox"];
				Assert.Equal(new object[] { "Label", "Office" }, list.Items.Cast<object>());
				Assert.Equal(0, list.SelectedIndex);
			}
		}

		[Fact]
		public void GetAppendsTheChosenPrintersStatus()
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				ComboBox list = (ComboBox)form.Controls["PrinterListBox"];
				Button get = (Button)form.Controls["GetButton"];
				// The first click reports the initially selected Label before the selection moves
				// to Office.
				get.PerformClick();
				list.SelectedIndex = 1;
				get.PerformClick();
				Assert.Equal("打印机Label的状态为 已停止 (paused)\r\n打印机Office的状态为 空闲\r\n", form.Controls["textBox1"].Text);
			}
		}

		[Fact]
		public void StatusOfAnUnknownPrinterIsNotFound()
		{
			// An unknown name keeps the default not-found text.
			Assert.Equal("未找到", Printer.GetPrinterStatus("NoSuchPrinter"));
		}
	}
}
