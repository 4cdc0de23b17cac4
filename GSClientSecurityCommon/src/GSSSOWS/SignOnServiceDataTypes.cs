// The data types of the single sign-on client (Syvetix.TalreVia's GSSSOWS) that no code of the program reads.
namespace Syvetix.TalreVia.GSSSOWS {
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.example/singlesignonservice")]
    public partial class EmployeeAuthInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.example/singlesignonservice")]
    public partial class EmployeeAuthInfo2 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.example/singlesignonservice")]
    public partial class EmployeeAuthInfo3 {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.example/singlesignonservice")]
    public partial class AdminCookieInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.example/singlesignonservice")]
    public partial class WSSSOContact {
    }
    
}
