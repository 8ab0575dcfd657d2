namespace DaldaVan{
  using static DaldaVan.LauncherLibrary;
  using System.Windows.Forms;

	public partial class GraphicsQuailtyForm : SelectionForm
	{
	  
		public GraphicsQuailtyForm(Form pParent) : base(pParent)
		{
	  }
	  
    public unsafe override void SelectionChanged()
    {
      *(int*)(((byte*)LL_GetGraphics()) + 36) = this.Selected;
      // Levels below 3 are copied into four more settings and set the four effect flags. At 3
      // (custom) or above, those keep their earlier values.
      if( this.Selected < 3 )
      {
        *(int*)(((byte*)LL_GetGraphics()) + 48) = this.Selected;
        *(int*)(((byte*)LL_GetGraphics()) + 52) = this.Selected;
        *(int*)(((byte*)LL_GetGraphics()) + 40) = this.Selected;
        *(int*)(((byte*)LL_GetGraphics()) + 44) = this.Selected;

        *(sbyte*)(((byte*)LL_GetGraphics()) + 60) = (this.Selected < 1)?(sbyte)0:(sbyte)1;
        *(sbyte*)(((byte*)LL_GetGraphics()) + 61) = (this.Selected < 1)?(sbyte)0:(sbyte)1;
        *(sbyte*)(((byte*)LL_GetGraphics()) + 62) = (this.Selected < 1)?(sbyte)0:(sbyte)1;
        *(sbyte*)(((byte*)LL_GetGraphics()) + 63) = (this.Selected < 1)?(sbyte)0:(sbyte)1;
      }
    }
	}
}
