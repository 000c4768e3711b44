/*
 * Declares the delegate type that handlers of an operation-selected event must match, taking the
 * sender and an OperationSelectedEventArgs.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using FENLETEC.Extensions;
using FENLETEC.Controls.Shared.Datagrids;
using FENLETEC.Controls.Shared;
using FENLETEC.Modules;
using FENLETEC.Classes.DataSets;
using FENLETEC.Controls.Businesses.Operat.Modules.Dokumenty;
using FENLETEC.Controls.Businesses.Operat.Moduly.Operacje.Panels;
using Notaris.Extenders;
using Notaris.Extenders.treelist;
namespace FENLETEC.Controls 
{
 /// <summary>
 /// Any void method taking these two parameters can be attached.
 /// </summary>
 public delegate void OperationSelectedEventHandler( object sender, OperationSelectedEventArgs e );
}
