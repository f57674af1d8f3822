namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// A value of a true/false, yes/no or on/off field; DataType tells which of the three it is.
	/// </summary>
	public class BooleanDataItem : BaseGenericDataItem
	{
		private bool m_ItemValue;

		public bool ItemValue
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
