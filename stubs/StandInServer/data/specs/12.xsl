<?xml version="1.0" encoding="utf-8"?>
<!-- Spec 12, the W-2 wage report: an RE record for the employer, an RW record for each employee and an RT record
     with the number of employees and the totals that the engine adds up (S: added to, T: the total of; a total's Format stands before its Value). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />
  <xsl:template match="/">
    <xsl:for-each select="NewDataSet/Company">
      <SubmitFile SpecType="12~W2~EFW2~">
        <xsl:attribute name="CompanyName"><xsl:value-of select="CompanyName/@Value" /></xsl:attribute>
        <xsl:attribute name="ReportingDate">12/31/<xsl:value-of select="TaxYear/@Value" /></xsl:attribute>
        <RE IsRecord="True" DefineNames="EIN">
          <xsl:attribute name="DefineVals"><xsl:value-of select="EIN/@Value" /></xsl:attribute>
          <RecordId Value="RE" Length="2" />
          <TaxYear Length="4" Required="True"><xsl:attribute name="Value"><xsl:value-of select="TaxYear/@Value" /></xsl:attribute></TaxYear>
          <EIN Length="9" Required="True"><xsl:attribute name="Value"><xsl:value-of select="EIN/@Value" /></xsl:attribute></EIN>
          <Name Length="30" Required="True"><xsl:attribute name="Value"><xsl:value-of select="CompanyName/@Value" /></xsl:attribute></Name>
          <Address Length="30"><xsl:attribute name="Value"><xsl:value-of select="Address/@Value" /></xsl:attribute></Address>
          <City Length="20"><xsl:attribute name="Value"><xsl:value-of select="City/@Value" /></xsl:attribute></City>
          <State Length="2"><xsl:attribute name="Value"><xsl:value-of select="State/@Value" /></xsl:attribute></State>
          <Zip Length="5" Format="Numeric"><xsl:attribute name="Value"><xsl:value-of select="Zip/@Value" /></xsl:attribute></Zip>
        </RE>
        <xsl:for-each select="Employees/Employee">
          <RW IsRecord="True" C="Total Employees" DefineNames="SSN~LastName">
            <xsl:attribute name="DefineVals"><xsl:value-of select="SSN/@Value" />~<xsl:value-of select="LastName/@Value" /></xsl:attribute>
            <RecordId Value="RW" Length="2" />
            <SSN Length="9" Required="True"><xsl:attribute name="Value"><xsl:value-of select="SSN/@Value" /></xsl:attribute></SSN>
            <FirstName Length="15" Required="True"><xsl:attribute name="Value"><xsl:value-of select="FirstName/@Value" /></xsl:attribute></FirstName>
            <LastName Length="20" Required="True"><xsl:attribute name="Value"><xsl:value-of select="LastName/@Value" /></xsl:attribute></LastName>
            <Wages Length="11" Format="Money" S="Wages"><xsl:attribute name="Value"><xsl:value-of select="Wages/@Value" /></xsl:attribute></Wages>
            <FederalTax Length="11" Format="Money" S="Federal Income Tax Withheld"><xsl:attribute name="Value"><xsl:value-of select="FederalTax/@Value" /></xsl:attribute></FederalTax>
          </RW>
        </xsl:for-each>
        <RT IsRecord="True">
          <RecordId Value="RT" Length="2" />
          <Employees Length="7" Format="Numeric" T="Total Employees" Value="0" />
          <Wages Length="15" Format="Money" T="Wages" Value="0" />
          <FederalTax Length="15" Format="Money" T="Federal Income Tax Withheld" Value="0" />
        </RT>
      </SubmitFile>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
