// A namespace that CompanyAdditionalInfoEditor names in a using directive but takes no type from.
namespace TenNinetyFiveCAcknowledgementData.DatasetOrganization { }
