namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// A value of a char field, kept as text.
	/// </summary>
	public class CharDataItem : BaseGenericDataItem
	{
		private string m_ItemValue;

		public string ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}
	}
}
