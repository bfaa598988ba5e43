<?xml version="1.0" encoding="utf-8"?>
<!-- Request of an agent to move from its transition to one scene, all in parameters (MoveToSceneMessage). Renders the request that the runtime's agent server reads (one element, one line). -->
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
  <xsl:param name="target" select="''"/>
  <xsl:param name="targetId" select="''"/>
  <xsl:param name="targetType" select="''"/>
  <xsl:param name="role" select="''"/>
  <xsl:template match="/">
    <MoveToScenesEvent><ways><xsl:call-template name="way"><xsl:with-param name="scene" select="$target"/><xsl:with-param name="role" select="$role"/><xsl:with-param name="type" select="$targetType"/><xsl:with-param name="id" select="$targetId"/></xsl:call-template></ways><source><ConversationAttribute><Identifier><xsl:value-of select="$sourceId"/></Identifier><Name><xsl:value-of select="$source"/></Name><Type><xsl:value-of select="$sourceType"/></Type></ConversationAttribute></source><agent><xsl:value-of select="$agent"/></agent><eInstitution><xsl:value-of select="$institution"/></eInstitution><federation><xsl:value-of select="$federation"/></federation><platform><xsl:value-of select="$platform"/></platform><timeStamp><xsl:value-of select="$timestamp"/></timeStamp></MoveToScenesEvent>
  </xsl:template>
  <!-- one way per requested scene; a "new" arc (target type = scene protocol) has no conversation id yet -->
  <xsl:template name="way">
    <xsl:param name="scene"/>
    <xsl:param name="role"/>
    <xsl:param name="type"/>
    <xsl:param name="id"/>
    <WayAttribute><SceneName><xsl:value-of select="$scene"/></SceneName><Role><xsl:value-of select="$role"/></Role><xsl:choose><xsl:when test="translate($type, 'ONE', 'one') = 'one'"><Destination>ONE</Destination><ConversationIds><Identifier><xsl:value-of select="$id"/></Identifier></ConversationIds></xsl:when><xsl:otherwise><Destination>NEW</Destination></xsl:otherwise></xsl:choose></WayAttribute>
  </xsl:template>
</xsl:stylesheet>
