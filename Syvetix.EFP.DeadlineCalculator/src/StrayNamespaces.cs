// Namespaces that some worker files name in a using directive but take no type from.
namespace Atlas { }
namespace Atlas.EFPEDeliveryCommon { }
namespace Atlas.EFPJTTools { }
namespace GS { }
namespace GS.Utils.DatesAndTimes { }
namespace GSUtils { }
namespace Syvetix.EFP.Common.Encapsulated { }
namespace EFPTaxJurisdictionsLib { }
namespace EFP.Core.Data { }
namespace EFPCommon.Entity { }
