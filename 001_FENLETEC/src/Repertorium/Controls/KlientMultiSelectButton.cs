/*
 * A compact popup editor that lets the user tick several KlientArchiwum entries in a list run by
 * PopupContainerHelper, and shows how many are selected as its text. Its second button opens
 * KlientForm26 to add one more entry. Whenever the popup closes or an entry is added, the count is
 * written to the text and raised through ValueChenged.
 */
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Delegates;
using FENLETEC.Controls.Dex.Helpers;
using FENLETEC.Controls.Shared;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENLETEC.Repertorium.Controls
{
    public class KlientMultiSelectButton : XtraUserControl
    {
        /// <summary>
        /// Holds the list and its selection; it is created in the constructor because it needs
        /// buttonEdit to exist.
        /// </summary>
        private PopupContainerHelper<KlientArchiwum> beMenu;
        private IContainer components;
        private PopupContainerEdit buttonEdit;

        [Browsable(true)]
        public event System.EventHandler<GenericEventArgs<int>> ValueChenged;

        /// <summary>
        /// Clears all entries before adding, whereas ValuesUpdate only updates the given items
        /// without clearing.
        /// </summary>
        public void ValuesInit(IEnumerable<KlientArchiwum> items)
        {
            this.beMenu.ValuesClear();
            foreach (KlientArchiwum item in items)
                this.beMenu.ValuesAddMulti(item);
        }

        public void ValuesUpdate(IEnumerable<KlientArchiwum> items)
        {
            foreach (KlientArchiwum item in items)
                this.beMenu.ValuesUpdateMulti(item);
        }

        public List<KlientArchiwum> Values() => this.beMenu.Values();

        public List<KlientArchiwum> ValuesSelected() => this.beMenu.ValuesSelected();

        public KlientMultiSelectButton()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because buttonEdit is null until then.
            this.beMenu = new PopupContainerHelper<KlientArchiwum>(this.buttonEdit, "NazwaId", 250);
        }

        private void buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only button index 1, the second button with the user_add_db image, continues; index
            // 0 and any other index return.
            if (e.Button.Index == 0 || e.Button.Index != 1)
                return;
            using (KlientForm26 klientForm26 = new KlientForm26(true))
            {
                // A cancelled dialog or a null Klient returns with the list unchanged.
                if (klientForm26.ShowDialog() != DialogResult.OK || klientForm26.Klient == null)
                    return;
                this.beMenu.ValuesAddMulti(klientForm26.Klient.ToKlientArchiwum());
            }
            // Calls the Closed handler directly so the count and the event refresh; subscribers
            // receive a null sender here.
            this.buttonEdit_Closed(null, null);
        }

        private void buttonEdit_BeforePopup(object sender, System.EventArgs e)
        {
            this.beMenu.Update();
            this.buttonEdit.Properties.PopupControl.Update();
        }

        private void buttonEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // The count is written as text and parsed back, so result equals the count; for
            // example, 3 selected gives "3" and then 3.
            this.buttonEdit.Text = this.beMenu.ValuesSelected().Count.ToString();
            int result = 0;
            int.TryParse(this.buttonEdit.Text, out result);
            this.ValueChenged?.Invoke(sender, new GenericEventArgs<int>(result));
        }

        private void buttonEdit_Popup(object sender, System.EventArgs e)
        {
            DevExpress.XtraEditors.Popup.PopupContainerForm popupEditForm = this.buttonEdit.GetPopupEditForm();
            // With Dock Fill the editor's Location is (0,0), so this gives its own top-left corner
            // on screen. For example, screen X 500, popup width 250, editor width 56 and button
            // width 20 place the popup's left edge at 286, one pixel below the editor.
            System.Drawing.Point screen = this.buttonEdit.PointToScreen(this.buttonEdit.Location);
            int x = screen.X - popupEditForm.Width;
            popupEditForm.Location = new System.Drawing.Point(x + (this.buttonEdit.Width - this.buttonEdit.Properties.Buttons[0].Width), screen.Y + this.buttonEdit.Height + 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions imageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions imageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.buttonEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.buttonEdit.Properties.BeginInit();
            this.SuspendLayout();
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEdit.EditValue = "0";
            this.buttonEdit.Location = new System.Drawing.Point(0, 0);
            this.buttonEdit.Name = "buttonEdit";
            imageOptions1.Image = (System.Drawing.Image)FENLETEC.Controls.Properties.Resources.user_add;
            imageOptions2.Image = (System.Drawing.Image)FENLETEC.Controls.Properties.Resources.user_add_db;
            this.buttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
            {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, imageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", (object) null, (DevExpress.Utils.SuperToolTip) null, DevExpress.Utils.ToolTipAnchor.Default),
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, imageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", (object) null, (DevExpress.Utils.SuperToolTip) null, DevExpress.Utils.ToolTipAnchor.Default)
            });
            this.buttonEdit.Properties.ShowPopupCloseButton = false;
            this.buttonEdit.Size = new System.Drawing.Size(56, 22);
            this.buttonEdit.TabIndex = 0;
            this.buttonEdit.Popup += new System.EventHandler(this.buttonEdit_Popup);
            this.buttonEdit.BeforePopup += new System.EventHandler(this.buttonEdit_BeforePopup);
            this.buttonEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.buttonEdit_Closed);
            this.buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_ButtonClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonEdit);
            this.Margin = new Padding(0);
            this.MaximumSize = new System.Drawing.Size(0, 22);
            this.MinimumSize = new System.Drawing.Size(56, 22);
            this.Name = nameof(KlientMultiSelectButton);
            this.Size = new System.Drawing.Size(56, 22);
            this.buttonEdit.Properties.EndInit();
            this.ResumeLayout(false);
        }
    }
}
