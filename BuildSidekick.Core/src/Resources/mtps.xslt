<?xml version="1.0" encoding="utf-8"?>
<!--
  Help page stylesheet. Tools/MtpsService.cs compiles it with XslCompiledTransform and applies it to
  the primary "Mtps.Xhtml" document returned by the MSDN content service (an XHTML fragment, usually
  a single element in the XHTML namespace) to write a stand-alone HTML page into the help cache.
  The content is copied through unchanged except that elements lose their namespace (plain HTML),
  attributes from other namespaces are dropped (xml:lang becomes lang) and scripts are left out.
  If the fragment is a whole html document, its head is dropped and its body content is used.
-->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform">

  <xsl:output method="html" encoding="utf-8" indent="no" />

  <xsl:variable name="titleText">
    <xsl:variable name="heading" select="normalize-space((//*[local-name() = 'title'] | //*[local-name() = 'h1'])[1])" />
    <xsl:choose>
      <xsl:when test="$heading != ''">
        <xsl:value-of select="$heading" />
      </xsl:when>
      <xsl:otherwise>BuildSidekick Help</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>

  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title>
          <xsl:value-of select="$titleText" />
        </title>
        <style type="text/css">
          body { font-family: Verdana, Arial, sans-serif; font-size: 10pt; margin: 8px; }
          pre, code { font-family: "Courier New", monospace; }
          pre { background-color: #f0f0f0; padding: 4px; }
          table { border-collapse: collapse; }
          th, td { border: 1px solid #c0c0c0; padding: 2px 4px; vertical-align: top; text-align: left; }
        </style>
      </head>
      <body>
        <xsl:choose>
          <xsl:when test="*[local-name() = 'html']">
            <xsl:apply-templates select="*/*[local-name() = 'body']/node()" />
          </xsl:when>
          <xsl:otherwise>
            <xsl:apply-templates select="node()" />
          </xsl:otherwise>
        </xsl:choose>
      </body>
    </html>
  </xsl:template>

  <!-- Every element is written again under its local name, without a namespace. -->
  <xsl:template match="*">
    <xsl:element name="{local-name()}">
      <xsl:apply-templates select="@* | node()" />
    </xsl:element>
  </xsl:template>

  <!-- Attributes without a namespace are copied; xml:lang becomes lang; any other is dropped. -->
  <xsl:template match="@*">
    <xsl:choose>
      <xsl:when test="namespace-uri() = ''">
        <xsl:attribute name="{local-name()}">
          <xsl:value-of select="." />
        </xsl:attribute>
      </xsl:when>
      <xsl:when test="namespace-uri() = 'http://www.w3.org/XML/1998/namespace' and local-name() = 'lang'">
        <xsl:attribute name="lang">
          <xsl:value-of select="." />
        </xsl:attribute>
      </xsl:when>
    </xsl:choose>
  </xsl:template>

  <!-- Scripts and processing instructions are not part of the help content. -->
  <xsl:template match="*[local-name() = 'script']" />
  <xsl:template match="processing-instruction()" />

  <xsl:template match="comment()">
    <xsl:copy />
  </xsl:template>

</xsl:stylesheet>
