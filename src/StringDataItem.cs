namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// A value of a string field (8-bit or wide in the file; both come back as STRING).
	/// </summary>
	public class StringDataItem : BaseGenericDataItem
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
