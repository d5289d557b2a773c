/*
 * Declares a Java-style interface for transactions that accept an AccessConditions value.
 */
namespace com.obrotro.wing.core.xmlclient.transactions
{
    using com.ms.vjsharp.cor;
    using com.obrotro.wing.types;

    [JavaInterface]
    public interface AccessConditionTransaction
    {
        void setAccessConditions(AccessConditions accessConditions);
    }
}
