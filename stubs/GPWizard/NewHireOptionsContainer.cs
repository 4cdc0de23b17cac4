// STAND-IN: the Dynamics GP filer's new-hire reporting options of a company (which ones its states ask for, and their values).
namespace Syvetix.GPWizard
{
	public class NewHireOptionsContainer
	{
		public bool ValidForUseAdjustedHireDate;
		public bool ValidForHealthInsuranceAvailable;
		public bool ValidForDependentHealthInsuranceAvailable;
		public bool ValidForHealthInsuranceWaitingPeriod;
		public bool ValidForIowaEINSuffix;

		public bool UseAdjustedHireDate;
		public bool DependentHealthInsuranceAvailable;
		public bool HealthInsuranceAvailable;
		public int HealthInsuranceWaitingPeriod;
		public string IowaEINSuffix;
	}
}
