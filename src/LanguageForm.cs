/*
 * Lets the user pick a language, storing each change in the LL_GetLanguageHelper block and at
 * offset 56 of the graphics block and switching the thread's UI culture. OK saves the graphics
 * settings, and Cancel restores them and replays the restored index.
 */
namespace DaldaVan{
  using static DaldaVan.LauncherLibrary;
  using System.Globalization;
  using System.Threading;
  using System.Windows.Forms;

	public partial class LanguageForm : SelectionForm
	{
	  
		public LanguageForm(Form pParent) : base(pParent)
		{
	  }
	  
    public unsafe override void SelectionChanged()
    {
      LanguageHelper* helper = LL_GetLanguageHelper();

      // The culture is rebuilt only when the stored index differs, so replaying an unchanged index
      // leaves it alone.
      if (*(int*)helper != this.Selected)
      {
        *(int*)LL_GetLanguageHelper() = this.Selected;
        // The index is shifted by one, so index 2 reaches case 1 and gives de-DE. Index 0,
        // negatives and 5 or more fall to en-US.
        switch (this.Selected - 1)
        {
          case 0:
              Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
              break;
          case 1:
              Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
              break;
          case 2:
              Thread.CurrentThread.CurrentUICulture = new CultureInfo("it-IT");
              break;
          case 3:
              Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
              break;
          default:
              Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
              break;
        }
      }

      *(int*)(((byte*)LL_GetGraphics()) + 56) = this.Selected;
    }
    
		public unsafe override void OnOkClick()
		{
			LL_SaveUserSettings(LL_GetGraphics());
		}

    public unsafe override void OnCancelClick()
    {
      LL_RestoreUserSettings(LL_GetGraphics());
      // The helper and the culture that earlier clicks set go back to the restored language.
      this.Selected = *(int*)(((byte*)LL_GetGraphics()) + 56);
      this.SelectionChanged();
    }
	}
}
