/*
 * Shows two full-window views in one fixed-size window and switches between them from the View
 * menu. A File menu item closes the window. Both views are docked to fill the client area at the
 * same spot. The operations view starts visible and the history view starts hidden, and each View
 * handler sets both flags so that only one view is on screen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Tool.Views;

namespace FENLETEC.Tool {
	/// <summary>
	/// Summary description for ToolForm.
	/// </summary>
	public sealed class ToolForm : System.Windows.Forms.Form {
		private System.Windows.Forms.MainMenu menu;
		private System.Windows.Forms.MenuItem FileMenuItem;
		private System.Windows.Forms.MenuItem FileCloseMenuItem;
		private System.Windows.Forms.MenuItem ViewMenuItem;
		private System.Windows.Forms.MenuItem ViewOperationsMenuItem;
		private System.Windows.Forms.MenuItem ViewHistoryMenuItem;
		private Views.OperationsView operations;
		private Views.HistoryView history;
		private System.ComponentModel.IContainer components;

		public ToolForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		private void FileCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ViewOperationsMenuItem_Click(object sender, System.EventArgs e)
		{
			// Both flags are set because the views overlap completely. Setting only one would
			// leave the two views stacked over each other.
			operations.Visible = true;
			history.Visible = false;
		}

		private void ViewHistoryMenuItem_Click(object sender, System.EventArgs e)
		{
			operations.Visible = false;
			history.Visible = true;

			// The history list is refreshed on every switch to this view, after the view has been
			// made visible.
			history.UpdateHistoryList();
		}



		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the components container, which owns the main menu, only when called with
		/// disposing set to true. The base Form disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolForm));
			this.menu = new System.Windows.Forms.MainMenu(this.components);
			this.FileMenuItem = new System.Windows.Forms.MenuItem();
			this.FileCloseMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewOperationsMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewHistoryMenuItem = new System.Windows.Forms.MenuItem();
			this.history = new FENLETEC.Tool.Views.HistoryView();
			this.operations = new FENLETEC.Tool.Views.OperationsView();
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.FileMenuItem,
                                                                                 this.ViewMenuItem});
			// 
			// FileMenuItem
			// 
			this.FileMenuItem.Index = 0;
			this.FileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.FileCloseMenuItem});
			this.FileMenuItem.Text = "&Plik";
			// 
			// FileCloseMenuItem
			// 
			this.FileCloseMenuItem.Index = 0;
			this.FileCloseMenuItem.Text = "&Wyjście";
			this.FileCloseMenuItem.Click += new System.EventHandler(this.FileCloseMenuItem_Click);
			// 
			// ViewMenuItem
			// 
			this.ViewMenuItem.Index = 1;
			this.ViewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.ViewOperationsMenuItem,
                                                                                         this.ViewHistoryMenuItem});
			this.ViewMenuItem.Text = "&Widok";
			// 
			// ViewOperationsMenuItem
			// 
			this.ViewOperationsMenuItem.Index = 0;
			this.ViewOperationsMenuItem.Text = "&Operacje";
			this.ViewOperationsMenuItem.Click += new System.EventHandler(this.ViewOperationsMenuItem_Click);
			// 
			// ViewHistoryMenuItem
			// 
			this.ViewHistoryMenuItem.Index = 1;
			this.ViewHistoryMenuItem.Text = "&Historia";
			this.ViewHistoryMenuItem.Click += new System.EventHandler(this.ViewHistoryMenuItem_Click);
			// 
			// history
			// 
			this.history.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.history.AutoSize = true;
			this.history.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.history.Dock = System.Windows.Forms.DockStyle.Fill;
			this.history.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.history.ForeColor = System.Drawing.SystemColors.ControlText;
			this.history.Location = new System.Drawing.Point(0, 0);
			this.history.Name = "history";
			this.history.Size = new System.Drawing.Size(478, 369);
			this.history.TabIndex = 1;
			this.history.Visible = false;
			// 
			// operations
			// 
			this.operations.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.operations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.operations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.operations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.operations.Location = new System.Drawing.Point(0, 0);
			this.operations.Name = "operations";
			this.operations.Size = new System.Drawing.Size(478, 369);
			this.operations.TabIndex = 0;
			// 
			// ToolForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.ClientSize = new System.Drawing.Size(472, 337);
			this.Controls.Add(this.history);
			this.Controls.Add(this.operations);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(478, 390);
			this.Menu = this.menu;
			this.MinimumSize = new System.Drawing.Size(478, 390);
			this.Name = "ToolForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Repertorium narzędzia";
			this.TransparencyKey = System.Drawing.Color.Crimson;
			this.ResumeLayout(false);
			this.PerformLayout();
		
}
		#endregion
	}
}
