<?xml version="1.0" encoding="utf-8"?>
<!--
  Rapport d'erreurs d'un import : transforme le XML d'un dataset de contrôle (dsControle.WriteXml)
  en page HTML. Tables lues : ERREUR_SYNTHESE, RAPPORTS / DATA_RAPPORT, ERREUR, FICHIER.
  Paramètre NomDataTable (frmReportView) : table à afficher (ERREUR, DATA_RAPPORT) ; vide : toutes.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:param name="NomDataTable" select="''"/>

  <xsl:variable name="erreurs" select="/*/*[local-name()='ERREUR']"/>
  <xsl:variable name="syntheses" select="/*/*[local-name()='ERREUR_SYNTHESE']"/>
  <xsl:variable name="rapports" select="/*/*[local-name()='RAPPORTS']"/>
  <xsl:variable name="donnees" select="/*/*[local-name()='DATA_RAPPORT']"/>
  <xsl:variable name="fichiers" select="/*/*[local-name()='FICHIER']"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>Rapport d'erreurs</title>
        <style type="text/css">
          body { font-family: Arial, Helvetica, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; color: #1F4E9A; }
          h2 { font-size: 11pt; color: #1F4E9A; margin-top: 18px; }
          table { border-collapse: collapse; }
          th { background-color: #C5D5F0; border: 1px solid #7F9DB9; padding: 2px 6px; text-align: left; }
          td { border: 1px solid #7F9DB9; padding: 2px 6px; vertical-align: top; }
          tr.bloquant td { color: #C00000; }
        </style>
      </head>
      <body>
        <h1>Rapport d'erreurs</h1>

        <xsl:if test="($NomDataTable = '' or $NomDataTable = 'ERREUR') and $syntheses">
          <h2>Synthèse des erreurs</h2>
          <table>
            <tr>
              <th>Code erreur</th>
              <th>Libellé</th>
              <th>Nombre</th>
              <th>% lignes</th>
              <th>Bloquant</th>
            </tr>
            <xsl:for-each select="$syntheses">
              <tr>
                <xsl:if test="*[local-name()='Bloquant'] = 'true'">
                  <xsl:attribute name="class">bloquant</xsl:attribute>
                </xsl:if>
                <td><xsl:value-of select="*[local-name()='Code']"/></td>
                <td><xsl:value-of select="*[local-name()='Libelle']"/></td>
                <td><xsl:value-of select="*[local-name()='NbErreur']"/></td>
                <td><xsl:value-of select="*[local-name()='Taux']"/></td>
                <td><xsl:call-template name="OuiNon"><xsl:with-param name="valeur" select="*[local-name()='Bloquant']"/></xsl:call-template></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:if>

        <xsl:if test="$NomDataTable = '' or $NomDataTable = 'DATA_RAPPORT'">
          <xsl:for-each select="$rapports">
            <xsl:call-template name="Rapport"/>
          </xsl:for-each>
        </xsl:if>

        <xsl:if test="$NomDataTable = '' or $NomDataTable = 'ERREUR'">
          <h2>Détail des erreurs</h2>
          <xsl:choose>
            <xsl:when test="$erreurs">
              <table>
                <tr>
                  <th>Code erreur</th>
                  <th>Contrôle</th>
                  <th>Erreur</th>
                  <th>Fichier</th>
                  <th>Ligne</th>
                  <th>Bloquant</th>
                </tr>
                <xsl:for-each select="$erreurs">
                  <tr>
                    <xsl:if test="*[local-name()='Bloquant'] = 'true'">
                      <xsl:attribute name="class">bloquant</xsl:attribute>
                    </xsl:if>
                    <td><xsl:value-of select="*[local-name()='CodeControle']"/></td>
                    <td><xsl:value-of select="*[local-name()='NomControle']"/></td>
                    <td><xsl:value-of select="*[local-name()='Erreur']"/></td>
                    <td><xsl:value-of select="*[local-name()='NomFichier']"/></td>
                    <td>
                      <xsl:if test="number(*[local-name()='NumeroLigne']) &gt;= 0">
                        <xsl:value-of select="*[local-name()='NumeroLigne']"/>
                      </xsl:if>
                    </td>
                    <td><xsl:call-template name="OuiNon"><xsl:with-param name="valeur" select="*[local-name()='Bloquant']"/></xsl:call-template></td>
                  </tr>
                </xsl:for-each>
              </table>
            </xsl:when>
            <xsl:otherwise>
              <p>Aucune erreur détectée.</p>
            </xsl:otherwise>
          </xsl:choose>
          <xsl:if test="$fichiers">
            <p>
              Fichier détaillé des erreurs :
              <xsl:for-each select="$fichiers">
                <xsl:if test="position() &gt; 1">, </xsl:if>
                <xsl:value-of select="*[local-name()='NomFichier']"/>
              </xsl:for-each>
            </p>
          </xsl:if>
        </xsl:if>
      </body>
    </html>
  </xsl:template>

  <!-- Un rapport (RAPPORTS) et ses lignes (DATA_RAPPORT de même code) -->
  <xsl:template name="Rapport">
    <xsl:variable name="numero" select="*[local-name()='NumRapport']"/>
    <h2>
      <xsl:value-of select="$numero"/>
      <xsl:if test="*[local-name()='Description'] != ''"> - <xsl:value-of select="*[local-name()='Description']"/></xsl:if>
    </h2>
    <xsl:variable name="col2" select="*[local-name()='Col2Nom'] != ''"/>
    <xsl:variable name="col3" select="*[local-name()='Col3Nom'] != ''"/>
    <xsl:variable name="col4" select="*[local-name()='Col4Nom'] != ''"/>
    <table>
      <tr>
        <th><xsl:value-of select="*[local-name()='Col1Nom']"/></th>
        <xsl:if test="$col2"><th><xsl:value-of select="*[local-name()='Col2Nom']"/></th></xsl:if>
        <xsl:if test="$col3"><th><xsl:value-of select="*[local-name()='Col3Nom']"/></th></xsl:if>
        <xsl:if test="$col4"><th><xsl:value-of select="*[local-name()='Col4Nom']"/></th></xsl:if>
      </tr>
      <xsl:for-each select="$donnees[*[local-name()='CodeRapport'] = $numero]">
        <tr>
          <td><xsl:value-of select="*[local-name()='Col1Valeur']"/></td>
          <xsl:if test="$col2"><td><xsl:value-of select="*[local-name()='Col2Valeur']"/></td></xsl:if>
          <xsl:if test="$col3"><td><xsl:value-of select="*[local-name()='Col3Valeur']"/></td></xsl:if>
          <xsl:if test="$col4"><td><xsl:value-of select="*[local-name()='Col4Valeur']"/></td></xsl:if>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>

  <xsl:template name="OuiNon">
    <xsl:param name="valeur"/>
    <xsl:choose>
      <xsl:when test="$valeur = 'true'">Oui</xsl:when>
      <xsl:otherwise>Non</xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
