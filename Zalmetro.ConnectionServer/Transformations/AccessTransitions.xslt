<?xml version="1.0" encoding="utf-8"?>
<!-- Asks which transitions the agent can reach from its position (AccessTransitionsMessage). Renders the request that the runtime's agent server reads (one element, one line). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="no"/>
  <xsl:param name="world" select="''"/>
  <xsl:param name="platform" select="''"/>
  <xsl:param name="federation" select="''"/>
  <xsl:param name="institution" select="''"/>
  <xsl:param name="agent" select="''"/>
  <xsl:param name="timestamp" select="''"/>
  <xsl:param name="psId" select="''"/>
  <xsl:param name="source" select="''"/>
  <xsl:param name="sourceId" select="''"/>
  <xsl:param name="sourceType" select="''"/>
  <xsl:template match="/">
    <AccessTransitionsEvent><ConversationAttribute><Identifier><xsl:value-of select="$sourceId"/></Identifier><Name><xsl:value-of select="$source"/></Name><Type><xsl:value-of select="$sourceType"/></Type></ConversationAttribute><eInstitution><xsl:value-of select="$institution"/></eInstitution><federation><xsl:value-of select="$federation"/></federation><platform><xsl:value-of select="$platform"/></platform><timeStamp><xsl:value-of select="$timestamp"/></timeStamp></AccessTransitionsEvent>
  </xsl:template>
</xsl:stylesheet>
