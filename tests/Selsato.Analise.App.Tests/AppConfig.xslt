<?xml version="1.0" encoding="utf-8"?>
<!-- The tests' config: the program's, with DataDirectory set to the given folder and the
     Extrator's two services replaced by the stand-ins in AppTests.cs. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:s="http://www.springframework.net">
  <xsl:param name="dados" />
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()" /></xsl:copy>
  </xsl:template>
  <xsl:template match="add[@key='DataDirectory']/@value">
    <xsl:attribute name="value"><xsl:value-of select="$dados" /></xsl:attribute>
  </xsl:template>
  <xsl:template match="s:object[@id='extrator.service']">
    <object xmlns="http://www.springframework.net" id="extrator.service" type="Selsato.Analise.App.Tests.ExtratorService, Selsato.Analise.App.Tests" />
  </xsl:template>
  <xsl:template match="s:object[@id='execucaoInfo.service']">
    <object xmlns="http://www.springframework.net" id="execucaoInfo.service" type="Selsato.Analise.App.Tests.ExecucaoInfoService, Selsato.Analise.App.Tests" />
  </xsl:template>
</xsl:stylesheet>
