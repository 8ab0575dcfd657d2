/*
 * Passes the parent form to the paged SelectionForm dialog and adds nothing more.
 */
namespace DaldaVan{
  using System.Windows.Forms;

	public class DevicesForm : SelectionForm
	{
		public DevicesForm(Form pParent) : base(pParent)
		{
	  }
	}
}
