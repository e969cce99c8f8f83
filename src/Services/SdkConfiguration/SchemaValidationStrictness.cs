namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// How strictly received messages are checked against the server schema; each level adds to the ones below it
    /// </summary>
    public enum SchemaValidationStrictness
    {
        /// <summary>No check</summary>
        OFF = 0,
        /// <summary>Validate and log a failure</summary>
        JustValidate = 1,
        /// <summary>Also stop validating at the first error</summary>
        AbortOnVerificationFail = 2,
        /// <summary>Also refuse a message that fails</summary>
        FailFast = 3,
        /// <summary>Also refuse a message with attributes the classes do not know</summary>
        CrossCheck = 4,
        /// <summary>LiveScout: validate and log a failure</summary>
        Reserved1 = JustValidate,
        /// <summary>LiveScout: also refuse a message that fails</summary>
        Reserved2 = FailFast,
        /// <summary>LiveScout: also stop validating at the first error and refuse unknown attributes</summary>
        Reserved3 = CrossCheck
    }
}
