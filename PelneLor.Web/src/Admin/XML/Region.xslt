<?xml version="1.0" encoding="utf-8"?>
<!-- 把会员注册项 Region.xml（Admin/WebsiteInstall/Customercsz.aspx 生成）转为注册表单 ~/Region.html -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/UserRegParams">
    <html>
      <head><title><xsl:value-of select="@title" /></title></head>
      <body>
        <xsl:for-each select="Param[@type='noreg']"><p><xsl:value-of select="." />：<xsl:value-of select="@describe" /></p></xsl:for-each>
        <xsl:if test="not(Param[@type='noreg'])">
          <form method="post" action="userReg.aspx">
            <table>
              <tr><td>用户名：*</td><td><input type="text" name="regusername" /></td></tr>
              <tr><td>密码：*</td><td><input type="password" name="regpwd" /></td></tr>
              <tr><td>确认密码：*</td><td><input type="password" name="regrepwd" /></td></tr>
              <xsl:for-each select="Param[@isnull]">
                <tr>
                  <td><xsl:value-of select="." />：<xsl:if test="@isnull='1'">*</xsl:if></td>
                  <td><input type="text" name="{@name}" /><xsl:if test="@type='code'"><img src="admin/tools/checkcode.aspx" alt="验证码" /></xsl:if></td>
                </tr>
              </xsl:for-each>
            </table>
            <xsl:for-each select="Param[@type='hidden']"><input type="hidden" name="reg{@name}" value="{@value}" /></xsl:for-each>
            <xsl:for-each select="Param[@type='submit']"><input type="submit" value="{@value}" /></xsl:for-each>
          </form>
        </xsl:if>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
