namespace Syvetix.TalreVia.com.syvetix.www1 {
    using System.CodeDom.Compiler;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void Dum4CompletedEventHandler(object sender, Dum4CompletedEventArgs e);
}
