using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

// The *CompletedEventArgs of the LicenseService operations that LicenseServiceEventArgs.cs does not hold.
namespace clm_win32.services.flexnet.LicenseService
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class activateShortCodeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal activateShortCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public activateShortCodeResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (activateShortCodeResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class consolidateFulfillmentsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal consolidateFulfillmentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public consolidateFulfillmentsResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (consolidateFulfillmentsResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class createChildLineItemFulfillmentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal createChildLineItemFulfillmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public createChildLineItemFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (createChildLineItemFulfillmentResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class createLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal createLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public createFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (createFulfillmentResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class createLicensesAsBatchAndConsolidateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal createLicensesAsBatchAndConsolidateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public consolidateFulfillmentsResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (consolidateFulfillmentsResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class createLicensesAsBatchCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal createLicensesAsBatchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public createLicensesAsBatchResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (createLicensesAsBatchResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class emailConsolidatedLicensesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal emailConsolidatedLicensesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public emailConsolidatedLicensesResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (emailConsolidatedLicensesResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class emailLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal emailLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public emailLicenseResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (emailLicenseResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getConsolidatedFulfillmentCountCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getConsolidatedFulfillmentCountCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getConsolidatedFulfillmentCountResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getConsolidatedFulfillmentCountResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getConsolidatedFulfillmentsQueryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getConsolidatedFulfillmentsQueryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getConsolidatedFulfillmentsQueryResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getConsolidatedFulfillmentsQueryResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentAttributesForBatchActivationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentAttributesForBatchActivationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFmtAttributesForBatchActivationResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFmtAttributesForBatchActivationResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentAttributesFromModelCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentAttributesFromModelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFulfillmentAttributesResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFulfillmentAttributesResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentCountCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentCountCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFulfillmentCountResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFulfillmentCountResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentHistoryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentHistoryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFulfillmentHistoryResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFulfillmentHistoryResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentPropertiesQueryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentPropertiesQueryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFulfillmentPropertiesResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFulfillmentPropertiesResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getFulfillmentsQueryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getFulfillmentsQueryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getFulfillmentsQueryResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getFulfillmentsQueryResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class getHostAttributesFromLicenseTechnologyCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getHostAttributesFromLicenseTechnologyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public getHostAttributesResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (getHostAttributesResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class manualActivationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal manualActivationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public trustedResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (trustedResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class manualRepairCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal manualRepairCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public trustedResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (trustedResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class manualReturnCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal manualReturnCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public trustedResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (trustedResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class rehostLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal rehostLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public rehostFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (rehostFulfillmentResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class repairLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal repairLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public repairFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (repairFulfillmentResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class repairShortCodeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal repairShortCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public repairShortCodeResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (repairShortCodeResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class returnLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal returnLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public returnFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (returnFulfillmentResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class returnShortCodeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal returnShortCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public returnShortCodeResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (returnShortCodeResponseType)results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    public class verifyCreateLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal verifyCreateLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public createFulfillmentResponseType Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (createFulfillmentResponseType)results[0];
            }
        }
    }
}
