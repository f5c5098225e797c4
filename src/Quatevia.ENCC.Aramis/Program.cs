/*
 * Starts the SSR application and checks the installation before opening the main window. With the
 * single argument "calcsign" (any letter case), it writes the value of Aramis.CalcCtlVersion("")
 * to aramis.sig in the application folder and exits. Otherwise, when no debugger is attached, it
 * compares that file's first line with the same value and stops with an installation error if they
 * differ. It then sets the PMSI field and the current year in Etat and runs the main window built
 * from the Menu resource, unless Etat reports a user conflict.
 */
using System;
using System.Windows.Forms;


using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.Aramis.Properties;
using System.IO;


using System.Text;


namespace Quatevia.ENCC.Aramis
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Declared outside the try so that the finally block can close it on every exit path.
            StreamReader srCrc = null;

            try
            {
                // Si le premier paramètre est calcsign alors on reconstruit le fichier aramis.sig
                if (args.Length == 1 && args[0].ToLower() == "calcsign")
                {
                    // on ecrit un ficher hashcode
                    using (StreamWriter sr = new StreamWriter(Etat.CheminApplication + "aramis.sig", false, Encoding.Default))
                        sr.WriteLine(new Aramis().CalcCtlVersion(""));
                    // Signature mode ends here: the using block has already closed the file, and
                    // no check or window runs.
                    return;
                }

                // Si on est pas en debug on fait les contrôles d’intégrité
                if (!System.Diagnostics.Debugger.IsAttached)
                {
                    // on lit le fichier aramis sig
                    srCrc = new StreamReader(Etat.CheminApplication + "aramis.sig", Encoding.Default);
                    // A missing aramis.sig throws here, and the general catch below shows it as a
                    // closing message.
                    string sLigne = srCrc.ReadLine();

                    if (sLigne != new Aramis().CalcCtlVersion(""))
                    {
                        MessageEnc.MessageError("Problème d'installation", "Le logiciel a détecté que les fichiers installés ne sont pas correctement mis à jour.\n\nNous vous préconisons de désinstaller la version actuelle et de refaire son installation en vous assurant d'avoir les droits nécessaires pour effectuer l'installation sur votre poste.\n\nRappel, il est préconisé d'installer le logiciel en local et non en réseau." );
                        return;
                    }
      
                    if (srCrc != null)
                        srCrc.Close(); 
 
                }

                // These values in Etat are set before the main window is created.
                Etat.ChampPMSI = champPMSI.SSR;

                Etat.ANNEE_EN_COURS = 2016;

                if (Etat.ConflitUtilisateur==false)
                {
                    try
                    {
                        // Exceptions raised while the window runs are caught here, so they never
                        // reach the outer handlers.
                        Application.Run(new Aramis(Resources.Menu));
                    }
                    catch (Exception) { }
                }
            }
            catch (ObjectDisposedException)
            {
                //message déjà reçu
            }
            catch (Exception ex)
            {
                // Any other startup error, such as an unreadable signature file, ends the program
                // after showing its message.
                MessageEnc.MessageInfo("Fermeture de l'application", ex.Message);
            }
            finally
            {
                if (srCrc != null)
                    srCrc.Close();
            }
        }
    }
}
