/*
 * Exposes one read-write PMSI field value of type champPMSI.
 */
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public interface IChampPMSI
    {
        champPMSI Code
        {
            get;
            set;
        }
    }
}
