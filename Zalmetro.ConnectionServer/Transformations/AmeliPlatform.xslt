<?xml version="1.0" encoding="utf-8"?>
<!-- Platform file for the institution runtime, written by ZalmetroProject.Save; input
     root(platform, federation, institution(name, path)*). The runtime starts the dummy agent server
     on 4343 (when startDummy) and the XML monitor writer that feeds the console on 2435. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes"/>
  <xsl:param name="startDummy" select="'False'"/>
  <xsl:param name="agentLauncher" select="''"/>
  <xsl:template match="/">
    <platform name="{/root/platform}">
      <xsl:if test="translate($startDummy, 'TRUE', 'true') = 'true'">
        <service class="es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer"><arg>4343</arg></service>
      </xsl:if>
      <service class="es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterPlatformMonitor"><arg>-xml</arg><arg>-port</arg><arg>2435</arg><arg>-host</arg><arg>localhost</arg></service>
      <federation name="{/root/federation}">
        <xsl:for-each select="/root/institution">
          <eInstitution name="{name}"><specification><xsl:value-of select="path"/></specification></eInstitution>
        </xsl:for-each>
      </federation>
    </platform>
  </xsl:template>
</xsl:stylesheet>
