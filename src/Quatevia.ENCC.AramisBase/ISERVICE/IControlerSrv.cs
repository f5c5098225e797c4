using System;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    /// <summary>
    /// Interface du service Controle
    /// </summary>
    public interface IControlerSrv
    {
        /// <summary>
        /// Contrôle si le nombre de correspond avec les différentes ligne
        /// </summary>
        bool controleformat(string ligne, int longueur);
        /// <summary>
        /// CVérifie si les délimiteurs sont bien au bon endroit
        /// </summary>
        bool controledelimiteur(string ligne);
        /// <summary>
        /// Contrôle si le champ respecte le format attendu
        /// </summary>
        bool controlechamp(ChampFormat champ);
        /// <summary>
        /// Controle que chaque champ est valide
        /// </summary>
        bool controletousChamps(Format format, string ligne);
        /// <summary>
        /// CVérifie que le champ est bien une date
        /// </summary>
        bool controlDate(string date);
        /// <summary>
        /// CVérifie que le champ est bien un décimal
        /// </summary>
        bool controlDecimal(string champ);
        /// <summary>
        /// CVérifie que le champ est bien un digit
        /// </summary>
        bool controlFormatSa(string Sa);

        /// <summary>
        /// Adds one error row to dsctrl and increments either the blocking or the non-blocking
        /// counter of the file under control. In ControlerSrv, rows beyond 650000 are no longer
        /// stored but are still counted. The user may also stop the import there, which throws
        /// AnnulationImportException after adding an interruption row.
        /// </summary>
        void AjouterErreurDsControl(ref dsControle dsctrl, string CodeControle, string LibControle, string Erreur, bool Bloquant, int numligne);

        /// <summary>
        /// Controle la présence d'un champ
        /// </summary>
        /// <param name="Champ"></param>
        /// <returns></returns>
        bool controlChampNonNull(string Champ);

        /// <summary>
        /// Contrôle le nombre de champ par ligne
        /// </summary>
        /// <param name="ligne"></param>
        /// <param name="nombrechamp"></param>
        /// <returns></returns>
        bool controleNombreChamp(string ligne, int nombrechamp);

        /// <summary>
        /// Contrôle la cohérence entre deux dates
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        int controleDeuxDates(DateTime dt1, DateTime dt2);

    }
}
