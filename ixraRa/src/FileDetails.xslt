<?xml version="1.0" encoding="utf-8"?>
<!-- The file details view: the cloud's fileResult as a header and a table of engine verdicts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" omit-xml-declaration="yes" />
  <xsl:template match="fileResult">
    <div style="font-family:Arial,sans-serif;font-size:10pt;color:#333333">
      <h3><xsl:value-of select="@name" /></h3>
      <p>Determination: <b><xsl:value-of select="@determination" /></b></p>
      <p>MD5: <xsl:value-of select="@md5" /><br />SHA1: <xsl:value-of select="@sha1" /></p>
      <table border="1" cellpadding="3" style="border-collapse:collapse">
        <tr><th>Engine</th><th>Detection</th><th>Determination</th></tr>
        <xsl:for-each select="detection">
          <tr><td><xsl:value-of select="@engineName" /></td><td><xsl:value-of select="@name" /></td><td><xsl:value-of select="@determination" /></td></tr>
        </xsl:for-each>
      </table>
      <xsl:if test="not(detection)"><p>No engine flags this file.</p></xsl:if>
    </div>
  </xsl:template>
</xsl:stylesheet>
