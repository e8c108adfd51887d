<?xml version="1.0" encoding="utf-8"?>
<!-- Shows an exchange rate export (NETSIS_DOVIZ) as a table, a row a rate. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/NETSIS_DOVIZ">
    <html><body>
      <table border="1">
        <tr><xsl:for-each select="NETSIS_KUR[1]/*"><th><xsl:value-of select="name()"/></th></xsl:for-each></tr>
        <xsl:for-each select="NETSIS_KUR">
          <tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
        </xsl:for-each>
      </table>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
