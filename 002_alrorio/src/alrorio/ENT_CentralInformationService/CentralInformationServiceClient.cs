using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace alrorio.ENT_CentralInformationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetBusinessActionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetBusinessActionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetDocumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetDocumentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetNewsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetNewsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetProductPricing_StandAloneSoftwareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetProductPricing_StandAloneSoftwareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUnreadInternalMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetUnreadInternalMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OpenSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public OpenSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }
}
