namespace Melvitia.Exceptions
{
    /// <summary>
    /// This enumeration defines kinds of exceptions caught by clients (see ExcExplorer).
    /// </summary>
    public enum ExcTypeEnum
    {
        DevCommException,
        OperationException,
        CommServiceException,
        FaultExceptionExcDetail,
        FaultExceptionCommException,
        FaultException,
        OtherException,
        UnknownError
    }

} // namespace Melvitia.Exceptions
