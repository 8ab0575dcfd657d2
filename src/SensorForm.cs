/*
 * Passes the parent to SelectionForm and keeps the sensor type given at construction.
 */
namespace DaldaVan{
  using System.Windows.Forms;

	public class SensorForm : SelectionForm
	{
	  public int m_SensorType;

		public SensorForm(Form pParent, int eType) : base(pParent)
		{
	    m_SensorType = eType;
	  }
		     
	}
}
