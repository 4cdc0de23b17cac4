namespace Syvetix.TalreVia.com.ejse.www {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejse.com/WeatherService/")]
    public class NineDayForecastInfo {
        
        private DayForecastInfo day1Field;
        
        private DayForecastInfo day2Field;
        
        private DayForecastInfo day3Field;
        
        private DayForecastInfo day4Field;
        
        private DayForecastInfo day5Field;
        
        private DayForecastInfo day6Field;
        
        private DayForecastInfo day7Field;
        
        private DayForecastInfo day8Field;
        
        private DayForecastInfo day9Field;
        
        public DayForecastInfo Day1 {
            get {
                return this.day1Field;
            }
            set {
                this.day1Field = value;
            }
        }
        
        public DayForecastInfo Day2 {
            get {
                return this.day2Field;
            }
            set {
                this.day2Field = value;
            }
        }
        
        public DayForecastInfo Day3 {
            get {
                return this.day3Field;
            }
            set {
                this.day3Field = value;
            }
        }
        
        public DayForecastInfo Day4 {
            get {
                return this.day4Field;
            }
            set {
                this.day4Field = value;
            }
        }
        
        public DayForecastInfo Day5 {
            get {
                return this.day5Field;
            }
            set {
                this.day5Field = value;
            }
        }
        
        public DayForecastInfo Day6 {
            get {
                return this.day6Field;
            }
            set {
                this.day6Field = value;
            }
        }
        
        public DayForecastInfo Day7 {
            get {
                return this.day7Field;
            }
            set {
                this.day7Field = value;
            }
        }
        
        public DayForecastInfo Day8 {
            get {
                return this.day8Field;
            }
            set {
                this.day8Field = value;
            }
        }
        
        public DayForecastInfo Day9 {
            get {
                return this.day9Field;
            }
            set {
                this.day9Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ejse.com/WeatherService/")]
    public class DayForecastInfo {
        
        private string dayField;
        
        private string dateField;
        
        private int iconIndexField;
        
        private string forecastField;
        
        private string highField;
        
        private string lowField;
        
        private string precipChanceField;
        
        public string Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public string Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        public int IconIndex {
            get {
                return this.iconIndexField;
            }
            set {
                this.iconIndexField = value;
            }
        }
        
        public string Forecast {
            get {
                return this.forecastField;
            }
            set {
                this.forecastField = value;
            }
        }
        
        public string High {
            get {
                return this.highField;
            }
            set {
                this.highField = value;
            }
        }
        
        public string Low {
            get {
                return this.lowField;
            }
            set {
                this.lowField = value;
            }
        }
        
        public string PrecipChance {
            get {
                return this.precipChanceField;
            }
            set {
                this.precipChanceField = value;
            }
        }
    }
}
