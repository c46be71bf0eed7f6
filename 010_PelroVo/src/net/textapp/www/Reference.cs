namespace PelroVo.net.textapp.www {
    using System.Web.Services;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void EnrolIntoSurveyCompletedEventHandler(object sender, EnrolIntoSurveyCompletedEventArgs e);
}
