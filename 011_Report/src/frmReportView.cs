/*
 * Shows an HTML report from a given address in an embedded web browser, with Print and Exit
 * buttons. The constructor first builds the controls through InitializeComponent and rejects an
 * empty address. It then lays out the form for one of three fixed sizes and sets the captions in
 * Spanish or English. Last, it starts navigation. Print opens the browser's print dialog, and Exit
 * disposes the form.
 */
using System;
using System.Windows.Forms;

namespace Report
{
	internal class frmReportView : Form
	{
		private System.Windows.Forms.GroupBox grpMain;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.WebBrowser webBrowser;
		private System.ComponentModel.IContainer components = null;

		public frmReportView(string pstrHtmlAddress, string pstrWindowTitle,
			string pstrGroupTitle, frmMain.ReportViewWindowSize penuWindowSize,
			frmMain.InterfaceLanguage penuLanguage)
		{
			InitializeComponent();

			// The address is checked before any layout work. A null address would fail here on
			// Length rather than with this message.
			if (pstrHtmlAddress.Length == 0)
			{
				throw new System.ApplicationException("No HTML address has been received");
			}

			this.cmdPrint.Visible = true;
			this.cmdExit.Visible = true;
			this.Text = pstrWindowTitle;
			this.grpMain.Text = pstrGroupTitle;

			// Any size value other than High or Medium falls through to the smallest, 648 by 480,
			// layout.
			if (penuWindowSize == frmMain.ReportViewWindowSize.High)
			{
				this.Size = new System.Drawing.Size(1024, 768);
				this.grpMain.Size = new System.Drawing.Size(995, 724);
				this.grpMain.Location = new System.Drawing.Point(11, 4);
				this.webBrowser.Size = new System.Drawing.Size(966, 639);
				this.webBrowser.Location = new System.Drawing.Point(14, 21);
				// In every layout the Exit button sits 116 pixels right of Print, for example 765
				// and 881. The group and browser keep the same origins.
				this.cmdPrint.Location = new System.Drawing.Point(765, 674);
				this.cmdExit.Location = new System.Drawing.Point(881, 674);
			}
			else if (penuWindowSize == frmMain.ReportViewWindowSize.Medium)
			{
				this.Size = new System.Drawing.Size(800, 600);
				this.grpMain.Size = new System.Drawing.Size(771, 556);
				this.grpMain.Location = new System.Drawing.Point(11, 4);
				this.webBrowser.Size = new System.Drawing.Size(740, 472);
				this.webBrowser.Location = new System.Drawing.Point(14, 21);
				this.cmdPrint.Location = new System.Drawing.Point(539, 505);
				this.cmdExit.Location = new System.Drawing.Point(655, 505);
			}
			else
			{
				this.Size = new System.Drawing.Size(648, 480);
				this.grpMain.Size = new System.Drawing.Size(611, 436);
				this.grpMain.Location = new System.Drawing.Point(11, 4);
				this.webBrowser.Size = new System.Drawing.Size(583, 357);
				this.webBrowser.Location = new System.Drawing.Point(14, 21);
				this.cmdPrint.Location = new System.Drawing.Point(384, 388);
				this.cmdExit.Location = new System.Drawing.Point(500, 388);
			}

			// The default titles replace the caller's only when the caller passed empty strings.
			// Any language other than Spanish gets English text, and the ampersand marks each
			// button's access key.
			if (penuLanguage == frmMain.InterfaceLanguage.Spanish)
			{
				if (pstrWindowTitle.Length == 0)
				{
					this.Text = "Visualización de Informe";
				}

				if (pstrGroupTitle.Length == 0)
				{
					this.grpMain.Text = " Informe ";
				}

				this.cmdExit.Text = "&Salir";
				this.cmdPrint.Text = "&Imprimir";
			}
			else
			{
				if (pstrWindowTitle.Length == 0)
				{
					this.Text = "Report View";
				}

				if (pstrGroupTitle.Length == 0)
				{
					this.grpMain.Text = " Report ";
				}

				this.cmdExit.Text = "&Exit";
				this.cmdPrint.Text = "&Print";
			}

			// The Uri constructor throws for a relative or malformed address, so the caller must
			// pass an absolute one.
			webBrowser.Navigate(new Uri(pstrHtmlAddress));
		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void cmdPrint_Click(object sender, EventArgs e)
		{
			webBrowser.ShowPrintDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer defaults match the High layout, and the constructor overwrites them
		/// afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportView));
			this.grpMain = new System.Windows.Forms.GroupBox();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.cmdExit = new System.Windows.Forms.Button();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.grpMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMain
			// 
			this.grpMain.Controls.Add(this.webBrowser);
			this.grpMain.Controls.Add(this.cmdExit);
			this.grpMain.Controls.Add(this.cmdPrint);
			this.grpMain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpMain.Location = new System.Drawing.Point(11, 4);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(995, 724);
			this.grpMain.TabIndex = 1;
			this.grpMain.TabStop = false;
			this.grpMain.Text = " Report ";
			// 
			// webBrowser
			// 
			this.webBrowser.Location = new System.Drawing.Point(14, 21);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(966, 639);
			this.webBrowser.TabIndex = 9;
			// 
			// cmdExit
			// 
			this.cmdExit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdExit.Image = ((System.Drawing.Image)(resources.GetObject("cmdExit.Image")));
			this.cmdExit.Location = new System.Drawing.Point(881, 674);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
			this.cmdExit.Size = new System.Drawing.Size(99, 35);
			this.cmdExit.TabIndex = 8;
			this.cmdExit.Text = "&Exit";
			this.cmdExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdExit.UseVisualStyleBackColor = true;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// cmdPrint
			// 
			this.cmdPrint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
			this.cmdPrint.Location = new System.Drawing.Point(765, 674);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.cmdPrint.Size = new System.Drawing.Size(110, 35);
			this.cmdPrint.TabIndex = 6;
			this.cmdPrint.Text = "&Print";
			this.cmdPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdPrint.UseVisualStyleBackColor = true;
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// frmReportView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1018, 740);
			this.Controls.Add(this.grpMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReportView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report View";
			this.grpMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
