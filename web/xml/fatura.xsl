<?xml version="1.0" encoding="utf-8"?>
<!-- Shows an invoice and order export (NETSIS_FATURA) as tables: each document's header, then its lines. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/NETSIS_FATURA">
    <html><body>
      <xsl:for-each select="FATURA">
        <table border="1">
          <tr><xsl:for-each select="*[not(self::KALEM)]"><th><xsl:value-of select="name()"/></th></xsl:for-each></tr>
          <tr><xsl:for-each select="*[not(self::KALEM)]"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
        </table>
        <table border="1">
          <tr><xsl:for-each select="KALEM[1]/*"><th><xsl:value-of select="name()"/></th></xsl:for-each></tr>
          <xsl:for-each select="KALEM">
            <tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
          </xsl:for-each>
        </table>
        <br/>
      </xsl:for-each>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
