<?xml version="1.0" encoding="utf-8"?>
<!-- The tests' config: the program's, with DataDirectory set to the given folder. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="dados" />
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()" /></xsl:copy>
  </xsl:template>
  <xsl:template match="add[@key='DataDirectory']/@value">
    <xsl:attribute name="value"><xsl:value-of select="$dados" /></xsl:attribute>
  </xsl:template>
</xsl:stylesheet>
