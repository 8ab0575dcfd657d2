/*
 * Writes each picked display option index into the int at offset 32 of the LL_GetGraphics block.
 */
namespace DaldaVan{
  using static DaldaVan.LauncherLibrary;
  using System.Windows.Forms;

	public partial class DisplayOptionsForm : SelectionForm
	{
		public DisplayOptionsForm(Form pParent) : base(pParent)
		{
	  }
	  
    public unsafe override void SelectionChanged()
    {
      *(int*)(((byte*)LL_GetGraphics()) + 32) = this.Selected;
    }
	}
}
