// The delegates and event arguments of the single sign-on client (SignOnService.cs in Syvetix.TalreVia's GSSSOWS), in the
// shape that wsdl.exe writes them beside its clients.
namespace Syvetix.TalreVia.GSSSOWS {
    using System;
    using System.ComponentModel;
    
    /// <summary>
    /// Handler signature for the completion of GetAuthenticatedEmployeeInfo2; e carries the outcome
    /// and, on success, an EmployeeAuthInfo2.
    /// </summary>
    public delegate void GetAuthenticatedEmployeeInfo2CompletedEventHandler(object sender, GetAuthenticatedEmployeeInfo2CompletedEventArgs e);
    
    public partial class GetAuthenticatedEmployeeInfo2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// The reply values in order; only element 0 is ever read.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly creates it; exception, cancelled and userState
        /// go to AsyncCompletedEventArgs, which exposes them as Error, Cancelled and UserState.
        /// </summary>
        internal GetAuthenticatedEmployeeInfo2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EmployeeAuthInfo2 Result {
            get {
                // Throws before any cast when the call failed (TargetInvocationException wrapping
                // Error) or was cancelled (InvalidOperationException), so a handler should check
                // those properties before reading Result.
                this.RaiseExceptionIfNecessary();
                // A reference-type cast: a null element 0 yields null, while an element of another
                // type throws InvalidCastException.
                return ((EmployeeAuthInfo2)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetAuthenticatedEmployeeInfo; it has the same shape as the 2 and 3 variants
    /// except for the result type.
    /// </summary>
    public delegate void GetAuthenticatedEmployeeInfoCompletedEventHandler(object sender, GetAuthenticatedEmployeeInfoCompletedEventArgs e);
    
    public partial class GetAuthenticatedEmployeeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAuthenticatedEmployeeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Yields an EmployeeAuthInfo after the same failure and cancellation check.
        /// </summary>
        public EmployeeAuthInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EmployeeAuthInfo)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetAuthenticatedEmployeeInfo3, whose result is an EmployeeAuthInfo3.
    /// </summary>
    public delegate void GetAuthenticatedEmployeeInfo3CompletedEventHandler(object sender, GetAuthenticatedEmployeeInfo3CompletedEventArgs e);
    
    public partial class GetAuthenticatedEmployeeInfo3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAuthenticatedEmployeeInfo3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Same guard and cast as the other variants, typed as EmployeeAuthInfo3.
        /// </summary>
        public EmployeeAuthInfo3 Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EmployeeAuthInfo3)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetAuthenticatedAdminContactId, whose result is a value type rather than an
    /// object.
    /// </summary>
    public delegate void GetAuthenticatedAdminContactIdCompletedEventHandler(object sender, GetAuthenticatedAdminContactIdCompletedEventArgs e);
    
    public partial class GetAuthenticatedAdminContactIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAuthenticatedAdminContactIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast unboxes, so element 0 must hold a boxed int exactly: null throws
                // NullReferenceException and a boxed long throws InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetAuthenticatedMobileEmployeeInfo, whose result is a Guid.
    /// </summary>
    public delegate void GetAuthenticatedMobileEmployeeInfoCompletedEventHandler(object sender, GetAuthenticatedMobileEmployeeInfoCompletedEventArgs e);
    
    public partial class GetAuthenticatedMobileEmployeeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAuthenticatedMobileEmployeeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxed like the int results, so a null element 0 throws rather than giving
                // Guid.Empty.
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// fooCompletedEventHandler follows the same pattern, with a string result.
    /// </summary>
    public delegate void fooCompletedEventHandler(object sender, fooCompletedEventArgs e);
    
    public partial class fooCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal fooCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null string comes back as null, unlike the value-type results, which throw.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetAuthenticatedAdminContactEmail, with its string result read from element 0.
    /// </summary>
    public delegate void GetAuthenticatedAdminContactEmailCompletedEventHandler(object sender, GetAuthenticatedAdminContactEmailCompletedEventArgs e);
    
    public partial class GetAuthenticatedAdminContactEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAuthenticatedAdminContactEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of GetTheirCompanyAuthenticationSettingId, whose int result is unboxed as for
    /// GetAuthenticatedAdminContactId.
    /// </summary>
    public delegate void GetTheirCompanyAuthenticationSettingIdCompletedEventHandler(object sender, GetTheirCompanyAuthenticationSettingIdCompletedEventArgs e);
    
    public partial class GetTheirCompanyAuthenticationSettingIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTheirCompanyAuthenticationSettingIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of AuthenticateAdmin, whose result is an AdminCookieInfo, the same type
    /// CreateAdminSession completes with below.
    /// </summary>
    public delegate void AuthenticateAdminCompletedEventHandler(object sender, AuthenticateAdminCompletedEventArgs e);
    
    public partial class AuthenticateAdminCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AuthenticateAdminCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AdminCookieInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AdminCookieInfo)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// AuthenticateEmployee3 completes with a string, while AuthenticateEmployee2 and
    /// AuthenticateEmployee below complete with a Guid.
    /// </summary>
    public delegate void AuthenticateEmployee3CompletedEventHandler(object sender, AuthenticateEmployee3CompletedEventArgs e);
    
    public partial class AuthenticateEmployee3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AuthenticateEmployee3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of AuthenticateEmployee2; its Guid result is unboxed, so a missing value throws
    /// instead of reading as empty.
    /// </summary>
    public delegate void AuthenticateEmployee2CompletedEventHandler(object sender, AuthenticateEmployee2CompletedEventArgs e);
    
    public partial class AuthenticateEmployee2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AuthenticateEmployee2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of AuthenticateEmployee, with the same Guid result and unboxing as
    /// AuthenticateEmployee2.
    /// </summary>
    public delegate void AuthenticateEmployeeCompletedEventHandler(object sender, AuthenticateEmployeeCompletedEventArgs e);
    
    public partial class AuthenticateEmployeeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AuthenticateEmployeeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of CreateAdminSession; returns AdminCookieInfo like AuthenticateAdmin.
    /// </summary>
    public delegate void CreateAdminSessionCompletedEventHandler(object sender, CreateAdminSessionCompletedEventArgs e);
    
    public partial class CreateAdminSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CreateAdminSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AdminCookieInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AdminCookieInfo)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Operations that return nothing use AsyncCompletedEventArgs directly: there is no Result, so
    /// a handler learns of failure only through e.Error and e.Cancelled.
    /// </summary>
    public delegate void ExpireAdminSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <summary>
    /// The next two delegates share that plain signature for the employee session expiries.
    /// </summary>
    public delegate void ExpireEmployeeSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    public delegate void ExpireEmployeeSessionByIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <summary>
    /// ChangeEmployeeID completes the same way, with no result to read.
    /// </summary>
    public delegate void ChangeEmployeeIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <summary>
    /// Completion of GetAllContacts, whose result is an array of WSSSOContact.
    /// </summary>
    public delegate void GetAllContactsCompletedEventHandler(object sender, GetAllContactsCompletedEventArgs e);
    
    public partial class GetAllContactsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllContactsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public WSSSOContact[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An array cast: a null or empty array passes through unchanged, so a handler must
                // handle both.
                return ((WSSSOContact[])(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of SendPasswordReminderEmail; the WithSite variant below has the same
    /// string-result shape.
    /// </summary>
    public delegate void SendPasswordReminderEmailCompletedEventHandler(object sender, SendPasswordReminderEmailCompletedEventArgs e);
    
    public partial class SendPasswordReminderEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendPasswordReminderEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of SendPasswordReminderEmailWithSite, with a string result.
    /// </summary>
    public delegate void SendPasswordReminderEmailWithSiteCompletedEventHandler(object sender, SendPasswordReminderEmailWithSiteCompletedEventArgs e);
    
    public partial class SendPasswordReminderEmailWithSiteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendPasswordReminderEmailWithSiteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of UpdateContacts, with a string result.
    /// </summary>
    public delegate void UpdateContactsCompletedEventHandler(object sender, UpdateContactsCompletedEventArgs e);
    
    public partial class UpdateContactsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateContactsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion of AddContact, with a string result.
    /// </summary>
    public delegate void AddContactCompletedEventHandler(object sender, AddContactCompletedEventArgs e);
    
    public partial class AddContactCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddContactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Read only after RaiseExceptionIfNecessary returns, so a failed or cancelled
                // AddContact never reaches this cast.
                return ((string)(this.results[0]));
            }
        }
    }
    
}
