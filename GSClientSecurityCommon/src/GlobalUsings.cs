// The GS service's contract (Syvetix.TalreVia's GsWebServiceSpace, compiled here) returns the data types that the program
// reads under GSClientSecurityCommon.GSSecureService: they are defined there, once.
global using GSClientSecurityCommon.GSSecureService;
