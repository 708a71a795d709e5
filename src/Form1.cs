/*
 * Shows a fixed dialog that, on load, fills a drop-down with names from Printer.GetPrinterList and
 * selects the first; each button click appends the selected printer's status from
 * Printer.GetPrinterStatus as a new text-box line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrinterAPI;
using System.Collections;

namespace PrinterStatusGet
{
	public class Form1 : Form
	{
		private ComboBox PrinterListBox;

		private Label label1;

		private Button GetButton;

		private TextBox textBox1;

		private IContainer components = null;

		public Form1()
		{
			InitializeComponent();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			ArrayList printerList = Printer.GetPrinterList();
			for (int i = 0; i < printerList.Count; i++)
			{
				PrinterListBox.Items.Add(printerList[i]);
			}
			// Pre-select only when names exist; setting SelectedIndex to 0 on an empty combo box
			// throws.
			if (printerList.Count > 0)
			{
				PrinterListBox.SelectedIndex = 0;
			}
		}

		private void GetButton_Click(object sender, EventArgs e)
		{
			// With an empty list nothing is selected, so no status is queried.
			if (PrinterListBox.SelectedItem == null)
			{
				return;
			}
			string printerName = PrinterListBox.SelectedItem.ToString();
			if(printerName == "")
			{
				return;
			}
			string printerStatus = Printer.GetPrinterStatus(printerName);
			textBox1.AppendText("打印机" + printerName + "的状态为 " + printerStatus + "\r\n");
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			PrinterListBox = new ComboBox();
			label1 = new Label();
			GetButton = new Button();
			textBox1 = new TextBox();
			SuspendLayout();
			PrinterListBox.DropDownStyle = ComboBoxStyle.DropDownList;
			PrinterListBox.FormattingEnabled = true;
			PrinterListBox.Location = new Point(25, 59);
			PrinterListBox.Name = "PrinterListBox";
			PrinterListBox.Size = new Size(262, 20);
			PrinterListBox.TabIndex = 0;
			label1.AutoSize = true;
			label1.Location = new Point(23, 32);
			label1.Name = "label1";
			label1.Size = new Size(89, 12);
			label1.TabIndex = 1;
			label1.Text = "本机连接打印机";
			GetButton.Location = new Point(404, 59);
			GetButton.Name = "GetButton";
			GetButton.Size = new Size(75, 23);
			GetButton.TabIndex = 2;
			GetButton.Text = "获取状态";
			GetButton.UseVisualStyleBackColor = true;
			GetButton.Click += new EventHandler(GetButton_Click);
			textBox1.Location = new Point(12, 102);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(478, 132);
			textBox1.TabIndex = 3;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(502, 248);
			base.Controls.Add(textBox1);
			base.Controls.Add(GetButton);
			base.Controls.Add(label1);
			base.Controls.Add(PrinterListBox);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "Form1";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "GetPrinterStatus";
			base.Load += Form1_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
