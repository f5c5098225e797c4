/*
 * Imports pairs of a CSARR code and a modulator from an embedded resource into a table, then
 * answers whether a modulator is allowed for a given CSARR code. Enregistrer always rebuilds the
 * table, since CreationTableCsarrModulateur drops any existing one first. ListeCodeCSARRModulateur
 * reads the table once and groups the rows into _dicoCsarrModulateur, one string of modulators per
 * code. ControlerCodeSARRCodeModulateur then searches those strings, and it loads the dictionary
 * itself if needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;

using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.Aramis.Service
{
    public class CSARRModulateurSrv
    {
        /// <summary>
        /// Maps a trimmed CSARR code to its modulators, each followed by ';', for example "X;Y;".
        /// It is null until first loaded.
        /// </summary>
        private Dictionary<String, String> _dicoCsarrModulateur ;

        public void CreationTableCsarrModulateur()
        {
            try
            {
                if (Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARRMODULATEUR))
                    Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARRMODULATEUR));

                if (!Etat.BaseMain.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CSARRMODULATEUR))
                    throw new Exception(String.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.CREATION_TABLE_CSARRMODULATEUR));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableCsarrModulateur");
            }
        }

        public void Enregistrer()
        {
            StreamWriter swCsaarModul = null;
            StreamReader srSource = null;
            try
            {
                this.CreationTableCsarrModulateur();

                var ms = new MemoryStream(Encoding.Default.GetBytes(global::Quatevia.ENCC.Aramis.Service.Properties.Resources.ActesCSARRmodulateurs));
                srSource = new StreamReader(ms);

                Format formatReponse = new Format();
                formatReponse.ChampFormat.Clear();
                // Each record gives two string fields: the CSARR code, then the modulator.
                formatReponse.ChampFormat.Add(new ChampFormat("CSARR", 0, 0, DbType.String));
                formatReponse.ChampFormat.Add(new ChampFormat("Modulateur", 1, 0, DbType.String));

                Etat.BaseMain.InsertionParFichierParFormat(RequeteSSR.INSERTION_CSARRMODULATEUR, srSource, formatReponse);
            }
            catch (Exception ex)
            {
                // Dropping the table on failure keeps ListeCodeCSARRModulateur from reading a
                // partial table.
                Etat.BaseMain.DropTable(String.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CSARRMODULATEUR));
                throw new AramisException(ex, "Enregistrer");
            }
            finally
            {
                if (swCsaarModul != null)
                    swCsaarModul.Close();

                if (srSource != null)
                    srSource.Close();
            }
        }

        /// <summary>
        /// Le dictionnaire contient K: code CSARR, V: liste des modulateurs.
        /// </summary>
        public Dictionary<String, String> ListeCodeCSARRModulateur()
        {
            try
            {
                if (_dicoCsarrModulateur == null)
                {
                    List<List<Object>> listeInter = Etat.BaseMain.Selection(RequeteSSR.SELECT_CSARRMODUALTEUR);
                    _dicoCsarrModulateur = new Dictionary<String, String>();
                    foreach (List<Object> value in listeInter)
                    {
                        String code = value[0].ToString().Trim();
                        String modulateur = value[1].ToString().Trim();

                        // Rows sharing a code are appended: rows (A, X) then (A, Y) give A →
                        // "X;Y;". A repeated pair is appended twice, which does not change the
                        // result of the check.
                        if (_dicoCsarrModulateur.ContainsKey(code))
                            _dicoCsarrModulateur[code] = _dicoCsarrModulateur[code] + modulateur + ";";
                        else
                            _dicoCsarrModulateur.Add(code, modulateur + ";");
                    }
                }

                return _dicoCsarrModulateur;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ListeCodeCSARRModulateur");
            }
        }

        /// <summary>
        /// Verfie si le code modulateur existe dans le dictionnaire modulateur pour le code CSARR donné,
        /// </summary>
        public Boolean ControlerCodeSARRCodeModulateur(String codCSAR, String codModul)
        {
            try
            {
                if (_dicoCsarrModulateur == null)
                    ListeCodeCSARRModulateur();

                Boolean retour = false;
                // Prefixing ';' puts a delimiter on both sides of every entry, so "X;Y;" becomes
                // ";X;Y;" and a search for ";Y;" matches only the whole modulator Y, never part of
                // a longer one. codCSAR is not trimmed here, so it must match the trimmed key
                // exactly. A null code makes ContainsKey throw, which is rethrown as
                // AramisException.
                if (_dicoCsarrModulateur.ContainsKey(codCSAR) && (";" + _dicoCsarrModulateur[codCSAR]).Contains(";" + codModul + ";"))
                    retour = true;
                else
                    retour = false;

                return retour;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ControlerCodeSARRCodeModulateur");
            }
        }
    }
}
