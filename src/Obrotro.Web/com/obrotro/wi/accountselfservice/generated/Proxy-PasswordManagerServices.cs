/*
 * SOAP client proxies for the three password-manager self-service web services, plus the reply
 * type that opens a question-based authentication. Each proxy method packs its arguments into an
 * object array in parameter order, sends it with SoapHttpClientProtocol.Invoke under the operation
 * name, and casts the first result element when the operation returns a value.
 * QuestionBasedContextImpl sets each proxy's Url from its service base URL before calling. The
 * services keep the authentication state, so every call after StartQBAuthentication carries only
 * the ticket that call returned.
 */
namespace com.obrotro.wi.accountselfservice.generated {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// SOAP proxies of the password-manager self-service web services (Context.AUTH_SVC,
    /// PWD_RESET_SVC and KEY_RECOVERY_SVC under the service base URL), document/literal, wrapped,
    /// in the style of the wsdl-generated proxy of the gateway's authentication service
    /// (com.obrotro.wi.authservice.aspnetproxy).
    /// </summary>
    internal sealed class PasswordManagerNamespace {
        /// <summary>
        /// Serves both as the XML namespace of the request and response elements and as the prefix
        /// of each SOAP action, so it must match the namespace the services declare, or the calls
        /// will not be recognised.
        /// </summary>
        public const string NS = "http://obrotro.com/PasswordManager/Service/";
        
        /// <summary>
        /// The private constructor keeps the class from being instantiated; it exists only to hold
        /// the constant.
        /// </summary>
        private PasswordManagerNamespace() {
        }
    }
    
    /// <summary>
    /// The reply that opens a question-based authentication: the ticket for the next calls, how
    /// many questions the user must answer and how the answer fields are shown.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=PasswordManagerNamespace.NS)]
    public class QBAuthenticationInfo {
        
        /// <summary>
        /// The ticket string; QuestionBasedContextImpl keeps it and passes it to every later call
        /// on all three services.
        /// </summary>
        private string authTokenField;
        
        /// <summary>
        /// The context numbers the questions from 1 up to this count.
        /// </summary>
        private int questionCountField;
        
        /// <summary>
        /// Copied by the context into its masking flag for the answer fields.
        /// </summary>
        private bool maskAnswersField;
        
        /// <summary>
        /// Copied by the context into its flag that asks the user to type each answer twice.
        /// </summary>
        private bool confirmAnswersField;
        
        /// <remarks/>
        public string AuthToken {
            get {
                return this.authTokenField;
            }
            // XmlSerializer fills the reply through these public setters, so each property needs
            // both a public get and a public set.
            set {
                this.authTokenField = value;
            }
        }
        
        /// <remarks/>
        public int QuestionCount {
            get {
                return this.questionCountField;
            }
            set {
                this.questionCountField = value;
            }
        }
        
        /// <remarks/>
        public bool MaskAnswers {
            get {
                return this.maskAnswersField;
            }
            set {
                this.maskAnswersField = value;
            }
        }
        
        /// <remarks/>
        public bool ConfirmAnswers {
            get {
                return this.confirmAnswersField;
            }
            set {
                this.confirmAnswersField = value;
            }
        }
    }
    
    /// <summary> AuthSvc.asmx: question-based authentication of a user for a task.</summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuthSvcSoap", Namespace=PasswordManagerNamespace.NS)]
    public class AuthSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "StartQBAuthentication", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public QBAuthenticationInfo StartQBAuthentication(string userName, string domain, string task) {
            // With the wrapped parameter style the parameter names become the request's element
            // names, so the array order must follow the parameter order; the context passes the
            // task as task.ToString().
            object[] results = this.Invoke("StartQBAuthentication", new object[] {
                        userName,
                        domain,
                        task});
            // results[0] holds the return value; a SOAP fault is thrown by Invoke instead, and the
            // context turns it into a WIException with SoapFaultConverter.
            return ((QBAuthenticationInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "GetQuestion", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetQuestion(string authToken, int questionNumber) {
            // questionNumber comes from the context's 1-based question index, so the first call
            // asks for question 1.
            object[] results = this.Invoke("GetQuestion", new object[] {
                        authToken,
                        questionNumber});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "AnswerQuestion", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AnswerQuestion(string authToken, int questionNumber, string answer) {
            // The context reads the returned flag to decide whether to mark itself authenticated
            // or to move to the next question and clear its cached question text.
            object[] results = this.Invoke("AnswerQuestion", new object[] {
                        authToken,
                        questionNumber,
                        answer});
            return ((bool)(results[0]));
        }
    }
    
    /// <summary> PwdResetSvc.asmx: the account tasks of an authenticated ticket.</summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PwdResetSvcSoap", Namespace=PasswordManagerNamespace.NS)]
    public class PwdResetSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "UnlockAccount", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnlockAccount(string authToken) {
            // A void operation: any result is discarded, so a fault thrown by Invoke is the only
            // sign of failure.
            this.Invoke("UnlockAccount", new object[] {
                        authToken});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "ResetPassword", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetPassword(string authToken, string newPassword) {
            // The new password travels as a plain element of the request body; any protection
            // comes only from the transport of the configured URL.
            this.Invoke("ResetPassword", new object[] {
                        authToken,
                        newPassword});
        }
    }
    
    /// <summary> KeyRecoverySvc.asmx: recovers the user's key after a password reset.</summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KeyRecoverySvcSoap", Namespace=PasswordManagerNamespace.NS)]
    public class KeyRecoverySvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(PasswordManagerNamespace.NS + "RecoverKey", RequestNamespace=PasswordManagerNamespace.NS, ResponseNamespace=PasswordManagerNamespace.NS, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RecoverKey(string authToken, string ukrName) {
            // The context passes UKR_NAME here, and resetPassword ignores a fault that converts to
            // UKRNotRegisteredException, so a user without key recovery can still have the
            // password reset.
            this.Invoke("RecoverKey", new object[] {
                        authToken,
                        ukrName});
        }
    }
}
