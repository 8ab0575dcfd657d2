/*
 * Stores the input device pointer picked from m_pExtraDataArray in player slot m_nSlot of the
 * LL_GetPlayers block.
 */
namespace DaldaVan{
  using static DaldaVan.LauncherLibrary;
  using System;
  using System.Windows.Forms;

	public partial class SelectControllerForm : SelectionForm
	{

		public int m_nSlot;

		public IntPtr[] m_pExtraDataArray;

		public SelectControllerForm(Form pParent) : base(pParent)
		{
		  m_nSlot = 0;
		}

		public unsafe override void SelectionChanged()
		{
			// m_pExtraDataArray needs an entry for each index that SetUpForm allowed. Slot 1
			// writes at 116 + 1*4 = 120.
			SlInputDevice* device = (SlInputDevice*)(m_pExtraDataArray[Selected].ToPointer());
			*((int*)(((byte*)LL_GetPlayers()) + m_nSlot*4 + 116)) = (int)device;
		}
	}
}
