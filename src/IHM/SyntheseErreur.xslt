<?xml version="1.0" encoding="utf-8"?>
<!--
  Synthèse des erreurs des fichiers importés : transforme le XML d'un dataset de contrôle (dsControle.WriteXml)
  en page HTML, un tableau par fichier (RAPPORTS et ses lignes DATA_RAPPORT), puis ERREUR_SYNTHESE s'il est rempli.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:variable name="rapports" select="/*/*[local-name()='RAPPORTS']"/>
  <xsl:variable name="donnees" select="/*/*[local-name()='DATA_RAPPORT']"/>
  <xsl:variable name="syntheses" select="/*/*[local-name()='ERREUR_SYNTHESE']"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>Synthèse des erreurs</title>
        <style type="text/css">
          body { font-family: Arial, Helvetica, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; color: #1F4E9A; }
          h2 { font-size: 11pt; color: #1F4E9A; margin-top: 18px; }
          table { border-collapse: collapse; }
          th { background-color: #C5D5F0; border: 1px solid #7F9DB9; padding: 2px 6px; text-align: left; }
          td { border: 1px solid #7F9DB9; padding: 2px 6px; vertical-align: top; }
        </style>
      </head>
      <body>
        <h1>Synthèse des erreurs</h1>
        <xsl:if test="not($rapports) and not($syntheses)">
          <p>Aucune erreur détectée.</p>
        </xsl:if>

        <xsl:for-each select="$rapports">
          <xsl:variable name="numero" select="*[local-name()='NumRapport']"/>
          <xsl:variable name="lignes" select="$donnees[*[local-name()='CodeRapport'] = $numero]"/>
          <xsl:variable name="col2" select="*[local-name()='Col2Nom'] != ''"/>
          <xsl:variable name="col3" select="*[local-name()='Col3Nom'] != ''"/>
          <xsl:variable name="col4" select="*[local-name()='Col4Nom'] != ''"/>
          <h2>
            <xsl:value-of select="$numero"/>
            <xsl:if test="*[local-name()='Description'] != ''"> - <xsl:value-of select="*[local-name()='Description']"/></xsl:if>
          </h2>
          <xsl:choose>
            <xsl:when test="$lignes">
              <table>
                <tr>
                  <th><xsl:value-of select="*[local-name()='Col1Nom']"/></th>
                  <xsl:if test="$col2"><th><xsl:value-of select="*[local-name()='Col2Nom']"/></th></xsl:if>
                  <xsl:if test="$col3"><th><xsl:value-of select="*[local-name()='Col3Nom']"/></th></xsl:if>
                  <xsl:if test="$col4"><th><xsl:value-of select="*[local-name()='Col4Nom']"/></th></xsl:if>
                </tr>
                <xsl:for-each select="$lignes">
                  <tr>
                    <td><xsl:value-of select="*[local-name()='Col1Valeur']"/></td>
                    <xsl:if test="$col2"><td><xsl:value-of select="*[local-name()='Col2Valeur']"/></td></xsl:if>
                    <xsl:if test="$col3"><td><xsl:value-of select="*[local-name()='Col3Valeur']"/></td></xsl:if>
                    <xsl:if test="$col4"><td><xsl:value-of select="*[local-name()='Col4Valeur']"/></td></xsl:if>
                  </tr>
                </xsl:for-each>
              </table>
            </xsl:when>
            <xsl:otherwise>
              <p>Aucune erreur détectée.</p>
            </xsl:otherwise>
          </xsl:choose>
        </xsl:for-each>

        <xsl:if test="$syntheses">
          <h2>Synthèse des erreurs du fichier contrôlé</h2>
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
                <td><xsl:value-of select="*[local-name()='Code']"/></td>
                <td><xsl:value-of select="*[local-name()='Libelle']"/></td>
                <td><xsl:value-of select="*[local-name()='NbErreur']"/></td>
                <td><xsl:value-of select="*[local-name()='Taux']"/></td>
                <td>
                  <xsl:choose>
                    <xsl:when test="*[local-name()='Bloquant'] = 'true'">Oui</xsl:when>
                    <xsl:otherwise>Non</xsl:otherwise>
                  </xsl:choose>
                </td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:if>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
