/*
 * Keeps a small key/value store in the establishment database for PMSI check results: two RHS
 * counters, an archive signature and the UMSAC import type. Each Enregistrer method turns its
 * value into text and passes it through EnregistrerVerPmsi. Each Obtenir method reloads the whole
 * table into the static _ListeData and reads one key, returning a default when the key is absent.
 * Both paths call CreationTable first, so the table exists before any read or write.
 */
namespace Quatevia.ENCC.Aramis.Service
{
    using Quatevia.ENCC.AramisBase.Common;
    using Quatevia.ENCC.AramisBase.DOMAINE;
    using Quatevia.ENCC.AramisBase.SERVICE;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class VerPMSISRV
    {
        /// <summary>
        /// These keys are the Cle values shared by the save and read methods. Changing one leaves
        /// rows stored under the old name unread.
        /// </summary>
        private const string CLE_NBRHSHORSPERIODE = "NbRhsHorsPeriode";
        private const string CLE_NBRHSERRFORMAT = "NbRhsErrFormat";
        private const string CLE_TYPE_UMSAC = "TypeUmSac";
        private const string CLE_SIGNATURE_ARCHIVE = "SIGNATURE_ARCHIVE";
        /// <summary>
        /// The field is static, so it is shared by every instance and replaced wholesale on each
        /// load. It is a snapshot of the last read and is not consulted before querying.
        /// </summary>
        private static Dictionary<string, string> _ListeData = new Dictionary<string, string>();

        private void ChargerListeData()
        {
            // The dictionary is replaced before the query, so a failed load keeps no values from
            // an earlier load.
            _ListeData = new Dictionary<string, string>();
            try
            {
                this.CreationTable();
                Format param = new Format();
                List<List<object>> selection = Etat.BaseEtab.Selection(RequeteSSR.SELECT_VERPMSI, param);
                foreach (List<object> lstLigne in selection)
                {
                    // Column 0 is the key and column 1 the value, both converted with
                    // Convert.ToString, so a null column becomes an empty string. If the query
                    // returns the same key twice, Dictionary.Add throws and the load fails with an
                    // AramisException.
                    _ListeData.Add(Convert.ToString(lstLigne[0]), Convert.ToString(lstLigne[1]));
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "ChargerListeData");
            }
        }

        private void CreationTable()
        {
            try
            {
                // Because of the short-circuit, creation is attempted only when the table is
                // missing. That makes this call harmless before every read and write when the
                // table already exists.
                if (!Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_VERPMSI) && !Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_VERPMSI))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.CREATION_TABLE_VERPMSI));
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "CreationTable");
            }
        }

        public void EnregistrerNbRhsErrFormat(int valeur)
        {
            try
            {
                this.EnregistrerVerPmsi(CLE_NBRHSERRFORMAT, valeur.ToString());
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "EnregistrerNbRhsErrFormat");
            }
        }

        /// <summary>
        /// Every save calls CreationTable first, so writes also work on a fresh database. The
        /// Cle/Valeur pair is passed as parameters to INSERTION_VERPMSI, and a false result becomes
        /// an exception. Errors end up wrapped twice: once here and once by the public caller.
        /// </summary>
        private void EnregistrerVerPmsi(string cle, string valeur)
        {
            try
            {
                this.CreationTable();
                Format param = new Format();
                param.ChampFormat.Add(new ChampFormat("Cle", 0, 0, DbType.String, cle, null));
                param.ChampFormat.Add(new ChampFormat("Valeur", 0, 0, DbType.String, valeur, null));
                if (!Etat.BaseEtab.ExecuterRequete(RequeteSSR.INSERTION_VERPMSI, param))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.CREATION_TABLE_VERPMSI));
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "EnregistrerVerPmsi");
            }
        }

        public void EnregistrerNbRhsHorsPeriode(int valeur)
        {
            try
            {
                this.EnregistrerVerPmsi(CLE_NBRHSHORSPERIODE, valeur.ToString());
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "EnregistrerNbRhsHorsPeriode");
            }
        }

        public void EnregistrerSignatureArchive(string valeur)
        {
            try
            {
                // A null valeur makes ToString throw a NullReferenceException, which reaches the
                // caller wrapped as an AramisException.
                this.EnregistrerVerPmsi(CLE_SIGNATURE_ARCHIVE, valeur.ToString());
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "EnregistrerSignatureArchive");
            }
        }

        public void EnregistrerTypeUmSac(TypeImportUMSAC typeUmSac)
        {
            try
            {
                // The enum is stored as its integer, so FichierPatient is saved as "3" and
                // ValeurNull as "-1". ObtenirTypeUmSac maps these numbers back.
                this.EnregistrerVerPmsi(CLE_TYPE_UMSAC, Convert.ToInt32(typeUmSac).ToString());
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "EnregistrerTypeUmSac");
            }
        }

        public int ObtenirNbRhsErrFormat()
        {
            // The result is -1 when the key is absent. When the stored text is not a number,
            // int.TryParse writes 0 to result, so a corrupt value reads as 0, not -1.
            int result = -1;
            try
            {
                this.ChargerListeData();
                if (_ListeData.ContainsKey(CLE_NBRHSERRFORMAT))
                {
                    int.TryParse(_ListeData[CLE_NBRHSERRFORMAT], out result);
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "ObtenirNbRhsErrFormat");
            }
            return result;
        }

        public int ObtenirNbRhsHorsPeriode()
        {
            // Uses the same defaults as ObtenirNbRhsErrFormat: -1 when the value was never saved,
            // 0 when the stored text does not parse.
            int result = -1;
            try
            {
                this.ChargerListeData();
                if (_ListeData.ContainsKey(CLE_NBRHSHORSPERIODE))
                {
                    int.TryParse(_ListeData[CLE_NBRHSHORSPERIODE], out result);
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "ObtenirNbRhsHorsPerdiode");
            }
            return result;
        }

        public string ObtenirSignatureArchive()
        {
            // Returns an empty string when no signature has been saved.
            string result = string.Empty;
            try
            {
                this.ChargerListeData();
                if (_ListeData.ContainsKey(CLE_SIGNATURE_ARCHIVE))
                {
                    result = _ListeData[CLE_SIGNATURE_ARCHIVE];
                }
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "ObtenirSignatureArchive");
            }
            return result;
        }

        public TypeImportUMSAC ObtenirTypeUmSac()
        {
            TypeImportUMSAC umsac = TypeImportUMSAC.ValeurNull;
            try
            {
                this.ChargerListeData();
                if (_ListeData.ContainsKey(CLE_TYPE_UMSAC))
                {
                    int num = -1;
                    // An unparsable value leaves num at 0, which falls to the default branch. For
                    // example, a stored "2" gives FichierCorresp, while "-1", "0" or "7" give
                    // ValeurNull.
                    int.TryParse(_ListeData[CLE_TYPE_UMSAC], out num);
                    switch (num)
                    {
                        case 1:
                            umsac = TypeImportUMSAC.Manuel;
                            break;

                        case 2:
                            umsac = TypeImportUMSAC.FichierCorresp;
                            break;

                        case 3:
                            umsac = TypeImportUMSAC.FichierPatient;
                            break;

                        default:
                            umsac = TypeImportUMSAC.ValeurNull;
                            break;
                    }
                }
                return umsac;
            }
            catch (Exception exception)
            {
                throw new AramisException(exception, "ObtenirTypeUmSac");
            }
        }

        /// <summary>
        /// The numeric values are what is persisted, so renumbering a member changes how existing
        /// rows are read back.
        /// </summary>
        public enum TypeImportUMSAC
        {
            Manuel = 1,
            ValeurNull = -1,
            FichierCorresp = 2,
            FichierPatient = 3
        }
    }
}
