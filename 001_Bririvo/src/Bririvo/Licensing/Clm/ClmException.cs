using System;

namespace Bririvo.Licensing.Clm
{
    public partial class ClmException
    {
        protected ClmException(int hr, string methodeName, string description)
            : this(hr, description)
        {
            this.MethodeName = methodeName;
            this.Description = description;
        }

        // The exception for a status of the native licensing layer, with the text it gave for the failure.
        internal static ClmException CreateException(int hr, string methodeName)
        {
            return CreateClmException(hr, methodeName, Module1.QueryErrorText(hr));
        }
    }
}
