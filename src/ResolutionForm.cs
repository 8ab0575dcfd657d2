/*
 * Passes the parent form to the paged SelectionForm dialog and adds nothing more.
 */
namespace DaldaVan{
  using System.Windows.Forms;

	public class ResolutionForm : SelectionForm
	{
		public ResolutionForm(Form pParent) : base(pParent)
		{
	  }
	}
}
