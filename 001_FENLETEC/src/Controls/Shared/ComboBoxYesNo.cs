/*
 * Shows a boolean as a two-item drop-down list, with "Tak" at index 0 for true and "Nie" for
 * false. Value converts between the bool field and SelectedIndex on every get and set, so the
 * selection decides the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace FENLETEC.Controls.Shared {
 public sealed class ComboBoxYesNo : System.Windows.Forms.ComboBox {
 #region FIELDS
 private System.ComponentModel.Container                      components = null;
 private bool                                                 yes;
 #endregion
 #region PROPERTIES
 public bool Value {
 get {
 ToData();
    return yes;
 }
 set {
    yes = value;
    FromData();
 }
 }
 #endregion
 #region CONSTRUCTORS
 public ComboBoxYesNo() {
  InitializeComponent();
    yes = true;
    Initialize();
 }
 #endregion
 #region PRIVATE METHODS
 private void Initialize() {
 this.MaxDropDownItems      = 2;
 this.DropDownStyle         = ComboBoxStyle.DropDownList;
 // The items added by InitializeComponent must come first, because setting index 0 on an empty
 // list would throw.
 this.SelectedIndex         = 0;
 }
 private void FromData() {
 if( yes ) {
 this.SelectedIndex = 0;
 return;
 }
 this.SelectedIndex = 1;
 }
 private void ToData() {
 // Any other index, including -1 when nothing is selected, reads as false.
 if( this.SelectedIndex == 0 ) {
  yes = true;
  return;
 }
 yes = false;
 }
 #endregion
 #region EVENTS
 protected override void OnEnter( System.EventArgs e ) {
 base.OnEnter( e );
 // Drops any items past the first two, so with 4 items, index 3 and then index 2 are removed.
 if( Items.Count > 2 )
 for( int i=Items.Count-1; i>=2; i-- )
 Items.RemoveAt( i );
 }
 #endregion
 #region DISPOSE
  protected override void Dispose( bool disposing ) {
   if( disposing )
    if( components != null )
     components.Dispose();
   base.Dispose( disposing );
  }
 #endregion
 #region Initialize standard Component Designer code
 private void InitializeComponent() {
  this.SuspendLayout();
  //
  // Items
  // 
  Items.AddRange( new object[] { 
  "Tak", 
  "Nie" } );
  this.ResumeLayout( false );
 }
 #endregion
 }
 }
