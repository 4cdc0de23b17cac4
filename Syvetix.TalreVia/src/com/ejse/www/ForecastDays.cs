using System;
using System.Web.Services;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Syvetix.TalreVia.com.ejse.www {
    /// <remarks/>

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="http://ejse.com/WeatherService/")]
    public enum ForecastDays {
        
        /// <remarks/>
        Day1,
        
        /// <remarks/>
        Day2,
        
        /// <remarks/>
        Day3,
        
        /// <remarks/>
        Day4,
        
        /// <remarks/>
        Day5,
        
        /// <remarks/>
        Day6,
        
        /// <remarks/>
        Day7,
        
        /// <remarks/>
        Day8,
        
        /// <remarks/>
        Day9,
    }
}
