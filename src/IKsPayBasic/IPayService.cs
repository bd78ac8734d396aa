namespace IKsPayBasic
{
    /// <summary>
    /// A payment-software integration. Implementations are plug-ins that the program loads from
    /// its folder.
    /// </summary>
    public interface IPayService
    {
        /// <summary>
        /// Switches payment on for the software, from the saved Configure values.
        /// </summary>
        void Apply();

        /// <summary>
        /// Switches payment off; false when it was not on.
        /// </summary>
        bool Revoke();
    }
}
