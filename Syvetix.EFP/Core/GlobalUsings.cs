// The totalers name the service's types as EFPWebServiceSpace.X from inside namespace Syvetix.EFP.
global using EFPWebServiceSpace = Syvetix.EFP.EFPCommon.EFPWebServiceSpace;
