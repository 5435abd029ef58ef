using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace clm_win32.services.flexnet.LicenseService
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class upgradeFulfillmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal upgradeFulfillmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public advancedFulfillmentLCResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (advancedFulfillmentLCResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [DesignerCategory("code")]
    public class upsellFulfillmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal upsellFulfillmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public advancedFulfillmentLCResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (advancedFulfillmentLCResponseType)results[0];
            }
        }
    }

    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class renewFulfillmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal renewFulfillmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public advancedFulfillmentLCResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (advancedFulfillmentLCResponseType)results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class setLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal setLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public setLicenseResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (setLicenseResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class deleteOnholdFulfillmentsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal deleteOnholdFulfillmentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public deleteOnholdFulfillmentsResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (deleteOnholdFulfillmentsResponseType)results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class offlineFNPTrustedStorageActivationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal offlineFNPTrustedStorageActivationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public activateLicensesResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (activateLicensesResponseType)results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [DebuggerStepThrough]
    public class transferHostCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal transferHostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public transferHostResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (transferHostResponseType)results[0];
            }
        }
    }
}
