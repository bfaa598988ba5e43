<?xml version="1.0" encoding="utf-8"?>
<!-- Request of an agent to enter the federation (EnterFederationMessage). Renders the request that the runtime's agent server reads (one element, one line). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="no"/>
  <xsl:param name="world" select="''"/>
  <xsl:param name="platform" select="''"/>
  <xsl:param name="federation" select="''"/>
  <xsl:param name="institution" select="''"/>
  <xsl:param name="agent" select="''"/>
  <xsl:param name="timestamp" select="''"/>
  <xsl:template match="/">
    <EnterAgentFederationEvent><agent><xsl:value-of select="$agent"/></agent><federation><xsl:value-of select="$federation"/></federation><platform><xsl:value-of select="$platform"/></platform><timeStamp><xsl:value-of select="$timestamp"/></timeStamp></EnterAgentFederationEvent>
  </xsl:template>
</xsl:stylesheet>
