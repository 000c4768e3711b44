/*
 * A 32-by-32 user control shows one status icon in a picture box, picked from an image list read
 * from the class's embedded resources. Callers pass a status flag to UstawStatus, which swaps the
 * picture's image.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENLETEC.Controls
{
	public class Status : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.PictureBox StatusPicture;
		/// <summary>
		/// InitializeComponent fills this list from the resource stream, and UstawStatus indexes up
		/// to 3, so the list must hold at least four images.
		/// </summary>
		protected System.Windows.Forms.ImageList StatusImageList;

		public Status()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void UstawStatus (Classes.Workers.FlagiStatus typStatusu)
		{
			switch (typStatusu)
			{
				case Classes.Workers.FlagiStatus.Odmowa		: StatusPicture.Image = StatusImageList.Images[3];	break;
				case Classes.Workers.FlagiStatus.Odowiedź_OK	: StatusPicture.Image = StatusImageList.Images[1]; break;
				case Classes.Workers.FlagiStatus.Dostęp_OK    : StatusPicture.Image = StatusImageList.Images[0]; break;
				case Classes.Workers.FlagiStatus.Formatka_OK  : StatusPicture.Image = StatusImageList.Images[2]; break;
				// Brak leaves whatever image was shown before in place.
				case Classes.Workers.FlagiStatus.Brak         : break;
				
				// Any other flag value falls back to image 0, the same icon as Dostęp_OK.
				default				: StatusPicture.Image = StatusImageList.Images[0]; break;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Status));
			this.StatusPicture = new System.Windows.Forms.PictureBox();
			this.StatusImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// StatusPicture
			// 
			this.StatusPicture.Location = new System.Drawing.Point(0, 0);
			this.StatusPicture.Name = "StatusPicture";
			this.StatusPicture.Size = new System.Drawing.Size(32, 32);
			this.StatusPicture.TabIndex = 2;
			this.StatusPicture.TabStop = false;
			// 
			// StatusImageList
			// 
			this.StatusImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.StatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StatusImageList.ImageStream")));
			this.StatusImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Status
			// 
			this.Controls.Add(this.StatusPicture);
			this.Name = "Status";
			this.Size = new System.Drawing.Size(32, 32);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
