/*
 * What the signer did, as a device hands it to the host in UserActionData. ClearAndStayActive is
 * first, so an empty UserActionData is a clear.
 */
namespace Epic.ESignature.Interfaces
{
    public enum UserAction
    {
        ClearAndStayActive,
        UserCanceled,
        Activated,
        Accept,
        Next,
        Previous
    }
}
