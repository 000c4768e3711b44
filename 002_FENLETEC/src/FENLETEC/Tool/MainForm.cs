/*
 * Main window of the tool, with two views placed at the same spot and a menu that switches between
 * them. Selecting the history view also reloads its list, and the File menu closes the form. Main
 * enables visual styles, sets DB.BD.SBD, then runs a ToolForm as the application's main form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Tool.Views;

namespace FENLETEC.Tool
{
	/// <summary>
	/// Main window of the Tool application.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu menu;
		private System.Windows.Forms.MenuItem FileMenuItem;
		private System.Windows.Forms.MenuItem FileCloseMenuItem;
		private System.Windows.Forms.MenuItem ViewMenuItem;
		private System.Windows.Forms.MenuItem ViewOperationsMenuItem;
		private System.Windows.Forms.MenuItem ViewHistoryMenuItem;
		private HistoryView history;
		private OperationsView operations;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are only disposed on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menu = new System.Windows.Forms.MainMenu(this.components);
			this.FileMenuItem = new System.Windows.Forms.MenuItem();
			this.FileCloseMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewOperationsMenuItem = new System.Windows.Forms.MenuItem();
			this.ViewHistoryMenuItem = new System.Windows.Forms.MenuItem();
			this.operations = new FENLETEC.Tool.Views.OperationsView();
			this.history = new FENLETEC.Tool.Views.HistoryView();
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.FileMenuItem,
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
			// operations
			// 
			this.operations.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.operations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.operations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.operations.Location = new System.Drawing.Point(0, 1);
			this.operations.Name = "operations";
			this.operations.Size = new System.Drawing.Size(478, 335);
			this.operations.TabIndex = 1;
			// 
			// history
			// 
			this.history.BackColor = System.Drawing.SystemColors.Control;
			this.history.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.history.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.history.ForeColor = System.Drawing.SystemColors.ControlText;
			this.history.Location = new System.Drawing.Point(0, 1);
			this.history.Name = "history";
			this.history.Size = new System.Drawing.Size(465, 330);
			this.history.TabIndex = 0;
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(477, 339);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.operations,
																		  this.history});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.menu;
			this.Name = "MainForm";
			this.ResumeLayout(false);
		}
		#region Construct/Destruct

		/// <summary>
		/// Default constructor.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Handling events

		private void FileCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ViewOperationsMenuItem_Click(object sender, System.EventArgs e)
		{
			// Both views sit at point (0, 1) and overlap, so each handler shows one view and hides
			// the other.
			this.operations.Visible = true;
			this.history.Visible = false;
		}

		private void ViewHistoryMenuItem_Click(object sender, System.EventArgs e)
		{
			this.operations.Visible = false;
			this.history.Visible = true;

			// The list is reloaded every time the history view is selected, after it becomes
			// visible.
			this.history.UpdateHistoryList();
		}
		#endregion
	
		#region Methods

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// This must run before any control is created for the styles to apply.
			Application.EnableVisualStyles();
			// BD's static helpers and the views read the database through BD.SBD.
			DB.BD.SBD = new DB.BD();
			// Run blocks until the ToolForm closes.
			Application.Run(new ToolForm());
		}
		#endregion

	}
}
