using System;
using System.Globalization;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Fonctions utilitaires communes aux imports
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Retire les guillemets qui encadrent les champs d'une ligne délimitée par des ';'
        /// et recompose la ligne sans ces guillemets
        /// </summary>
        /// <param name="champs">champs de la ligne (ligne.Split(';'))</param>
        /// <param name="ligne">ligne lue dans le fichier</param>
        public static void TransformationParametre(ref string[] champs, ref string ligne)
        {
            // Only fields quoted at both ends after trimming are rewritten, losing quotes and
            // outer spaces; other fields keep their spaces. A ';' inside quotes has already split
            // the field. Example: "\"ab\"; c" becomes "ab; c".
            for (int i = 0; i < champs.Length; i++)
            {
                string champ = champs[i].Trim();
                if (champ.Length >= 2 && champ.StartsWith("\"") && champ.EndsWith("\""))
                    champs[i] = champ.Substring(1, champ.Length - 2);
            }
            ligne = string.Join(";", champs);
        }

        /// <summary>
        /// Calcule le numéro de semaine (norme ISO 8601, semaine du lundi au dimanche) d'une date
        /// </summary>
        /// <param name="date">date au format jjmmaaaa</param>
        /// <returns>numéro de semaine</returns>
        public static int CalculNumSem(string date)
        {
            // date must be ddMMyyyy. A shorter string, or an invalid day or month, throws.
            DateTime dt = new DateTime(Convert.ToInt32(date.Substring(4, 4)), Convert.ToInt32(date.Substring(2, 2)), Convert.ToInt32(date.Substring(0, 2)));

            // Le jeudi de la semaine porte l'année et le numéro de la semaine ISO
            DayOfWeek jour = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(dt);
            // Near the year's edge, GetWeekOfYear can number Monday to Wednesday differently from
            // ISO. Moving them to Thursday to Saturday of the same week gives the ISO number. The
            // week's year is not returned.
            if (jour >= DayOfWeek.Monday && jour <= DayOfWeek.Wednesday)
                dt = dt.AddDays(3);

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Retourne la date du lundi d'une semaine (norme ISO 8601)
        /// </summary>
        /// <param name="semaine">numéro de semaine</param>
        /// <param name="annee">année de la semaine</param>
        /// <returns>date du lundi</returns>
        public static DateTime RecupererDateLundi(int semaine, short annee)
        {
            // Le 4 janvier est toujours dans la semaine 1
            DateTime quatreJanvier = new DateTime(annee, 1, 4);
            // Counts days since Monday, with Sunday = 0. Thursday (4) gives 3 and Sunday (0) gives
            // 6.
            int decalage = ((int)quatreJanvier.DayOfWeek + 6) % 7;
            DateTime lundiSemaine1 = quatreJanvier.AddDays(-decalage);

            // Week 1 gives that Monday and week 10 adds 63 days. The week number is not
            // range-checked.
            return lundiSemaine1.AddDays((semaine - 1) * 7);
        }
    }
}
