// The GS service's contract (007's GsWebServiceSpace, compiled here) returns the data types that the program
// reads under GSClientSecurityCommon.GSSecureService: they are defined there, once.
global using GSClientSecurityCommon.GSSecureService;
