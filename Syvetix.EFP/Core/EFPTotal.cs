namespace Syvetix.EFP
{
	/// <summary>One total of a filing for one company: what it is, its label and its value (a count or an amount).</summary>
	public class EFPTotal
	{
		public EFPTotal()
		{
		}

		public EFPTotal(string label, object value, string companyID, TotalType totalType = TotalType.None, bool confirmable = true)
		{
			Label = label;
			Value = value;
			CompanyID = companyID;
			TotalType = totalType;
			Confirmable = confirmable;
		}

		public string Label { get; set; }

		public string TotalName
		{
			get { return Label; }
		}

		public object Value { get; set; }

		public object TotalValue
		{
			get { return Value; }
			set { Value = value; }
		}

		/// <summary>The value as a number, or null when it is none.</summary>
		public decimal? NumericValue
		{
			get
			{
				if (Value == null)
					return null;
				if (Value is decimal || Value is int || Value is long || Value is double || Value is float || Value is short)
					return System.Convert.ToDecimal(Value);
				decimal parsed;
				return decimal.TryParse(Value.ToString(), out parsed) ? parsed : (decimal?)null;
			}
		}

		public string CompanyID { get; set; }

		public TotalType TotalType { get; set; }

		public TotalType TypeOfTotal
		{
			get { return TotalType; }
		}

		/// <summary>Whether the user is asked to confirm the total before the filing is sent.</summary>
		public bool Confirmable { get; set; }
	}
}
