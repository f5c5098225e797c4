/*
 * Declares a contract for a single Etablissement: save it, fetch it with no key, and delete it by
 * a finess string.
 */
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    public interface IIdentificationSrv
    {
        void Enregistrer(Etablissement identification);
        Etablissement RecupererIdentification();
        void SupprimerIdentification(string finess);
    }
}
