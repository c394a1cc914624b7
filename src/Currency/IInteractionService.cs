/*
 * Declares a help-request callback and generic one-argument services, with or without a result of
 * type R.
 */
namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public delegate void HelpRequestHandler(object sender, string helpKeyword);

    public interface IInteractionService<T,R>
    {
        R Invoke(T param);
    }

    public interface IInteractionService<T>
    {
        void Invoke(T param);
    }
}
