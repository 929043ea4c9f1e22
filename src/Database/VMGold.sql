-- Schema of the VMGold Access database for the data-access layer: its tables and saved queries, each statement
-- ended by a semicolon and run alone through DataLib. TempGrouTable is also the table of the database that TempDBPath names.
CREATE TABLE TempGrouTable (IDFld int);

CREATE TABLE UCScheConf (ScheConfID int, ApplID int, FreqTypeID int, NextRunDateTime datetime);
CREATE TABLE UCScheHist (ScheConfID int, StartDate datetime, EndDate datetime, IsSuccess byte, Remarks varchar(255));
CREATE TABLE UCGrouMast (GrouID int PRIMARY KEY, GrouCode varchar(6), GrouName varchar(50), HeadMembID int, ModiOn datetime, ModiBy int);
CREATE TABLE UCGrouDeta (GrouID int, MembID int, MembInde int, IsCorp int, ShorName varchar(25), FirsName varchar(25),
    LastName varchar(25), FullName varchar(100), Gender varchar(1), Salutation varchar(10), BusiEmaiTo int, BusiEmai varchar(150),
    PAEmai varchar(150));
CREATE TABLE UCGrouAddr (GrouID int, MembID int, ResiAddrID int, OffiAddrID int);
CREATE TABLE UCPortRepo (GrouCode varchar(6), FilePath varchar(250), RepoTitl varchar(250), ModiBy int);
CREATE TABLE UCUserMast (UserID int);
CREATE TABLE UCSubbMast (SubbID int);
CREATE TABLE UCCustBrowSett (UserId int, Selected bit, ColumnsNames varchar(25), ColumnsDBNames varchar(25), ColumnsDataType varchar(25),
    OrderBy int);
CREATE TABLE UCTempCustBrowDeta (
    UserId int, MembInde int, MembID varchar, CustID varchar, ShorName varchar, NickName int, Head varchar,
    KYC varchar, KRA varchar, IsCorpDesc varchar, Salutation varchar, GrouCode varchar, HowToAddr varchar,
    FirsName varchar, MiddName varchar, LastName varchar, Gender varchar, BirtDate varchar, BirtDateGree varchar,
    MarrDate varchar, Spouse varchar, IsDead varchar, DeatDate varchar, EducCodeDesc varchar, Education varchar,
    OccuTypeDesc varchar, OccuCodeDesc varchar, OccuOthe varchar, RelaCodeDesc varchar, AnnuInco varchar,
    PAN varchar, Nationality varchar, ReliDesc varchar, LangDesc varchar, ResiAddr1 varchar, ResiAddr2 varchar,
    ResiAddr3 varchar, ResiAddr4 varchar, ResiCity varchar, ResiPinCode varchar, ResiCounDesc varchar,
    ResiStatDesc varchar, ResiStatOthers varchar, ResiSubAreaDesc varchar, ResiAreaCode varchar,
    ResiTeleNo varchar, ResiTeleExtension varchar, OffiAddr1 varchar, OffiAddr2 varchar, OffiAddr3 varchar,
    OffiAddr4 varchar, OffiCity varchar, OffiPinCode varchar, OffiCounDesc varchar, OffiStatDesc varchar,
    OffiStatOthers varchar, OffiSubAreaDesc varchar, OffiAreaCode varchar, OffiTeleNo varchar,
    OffiTeleExtension varchar, PersEmai varchar, BusiEmai varchar, PAName varchar, PersMobi varchar,
    BusiMobi varchar, BankName varchar, BankBran varchar, BankAccoType varchar, BankAccoNumb varchar,
    MICRNumb varchar, NEFTNumb varchar, BankAddr1 varchar, BankAddr2 varchar, BankAddr3 varchar,
    BankAddr4 varchar, BankStatDesc varchar, BankPinCode varchar, Remarks varchar
);

CREATE PROCEDURE spScheduleConfigGet (@ApplID) AS
    SELECT ScheConfID, FreqTypeID, NextRunDateTime FROM UCScheConf WHERE ApplID = @ApplID;
CREATE PROCEDURE spScheduleGet (@ApplID, @ScheConfID) AS
    SELECT ScheConfID, FreqTypeID, NextRunDateTime FROM UCScheConf WHERE ApplID = @ApplID AND ScheConfID = @ScheConfID;
CREATE PROCEDURE spScheduleUpdateNextRunDate (@ScheConfID, @FreqTypeID, @NextRunDateTime, @IsUpdateNextRunDateTime) AS
    UPDATE UCScheConf SET FreqTypeID = @FreqTypeID, NextRunDateTime = @NextRunDateTime
    WHERE ScheConfID = @ScheConfID AND @IsUpdateNextRunDateTime = 1;
CREATE PROCEDURE spScheduleHistorySave (@ScheConfID, @StartDate, @EndDate, @IsSuccess, @Remarks) AS
    INSERT INTO UCScheHist VALUES (@ScheConfID, @StartDate, @EndDate, @IsSuccess, @Remarks);

CREATE PROCEDURE spGroupCodeAutoGet (@Series) AS
    SELECT MAX(CAST(SUBSTR(GrouCode, LENGTH(@Series) + 1) AS int)) AS NewCode FROM UCGrouMast
    WHERE GrouCode LIKE @Series || '%' HAVING COUNT(*) > 0;
CREATE PROCEDURE spGroupCodeAutoGetForBlank AS
    SELECT MAX(CAST(GrouCode AS int)) AS NewCode FROM UCGrouMast
    WHERE GrouCode <> '' AND GrouCode NOT GLOB '*[^0-9]*' HAVING COUNT(*) > 0;
CREATE PROCEDURE spGroup_GroupHeadAddressIDsGet (@GrouID) AS
    SELECT B.ResiAddrID, B.OffiAddrID FROM UCGrouMast AS A INNER JOIN UCGrouAddr AS B ON A.GrouID = B.GrouID AND A.HeadMembID = B.MembID
    WHERE A.GrouID = @GrouID;
CREATE PROCEDURE spPortfolioReportSave (@GroupCode, @FilePath, @RepoTitl, @ModiBy) AS
    INSERT INTO UCPortRepo VALUES (@GroupCode, @FilePath, @RepoTitl, @ModiBy);

CREATE PROCEDURE spGetUserCount AS SELECT COUNT(*) FROM UCUserMast;
CREATE PROCEDURE spGetCustomerCount AS SELECT COUNT(*) FROM UCGrouDeta;
CREATE PROCEDURE spGetSubbrokerCount AS SELECT COUNT(*) FROM UCSubbMast;

CREATE PROCEDURE SpDeleteCustomerBrowserSetting (@UserId) AS DELETE FROM UCCustBrowSett WHERE UserId = @UserId;
CREATE PROCEDURE SpSaveCustomerBrowserSetting (@UserId, @Selected, @ColumnsNames, @ColumnsDBNames, @ColumnsDataType, @OrderBy) AS
    INSERT INTO UCCustBrowSett VALUES (@UserId, @Selected, @ColumnsNames, @ColumnsDBNames, @ColumnsDataType, @OrderBy);
CREATE PROCEDURE SpUpdateCustomerBrowserSetting (@Query) AS EXECUTE (@Query);
CREATE PROCEDURE spSaveUCTempCustBrowDeta (
    @UserId, @MembInde, @MembID, @CustID, @ShorName, @NickName, @Head, @KYC, @KRA, @IsCorpDesc, @Salutation,
    @GrouCode, @HowToAddr, @FirsName, @MiddName, @LastName, @Gender, @BirtDate, @BirtDateGree, @MarrDate,
    @Spouse, @IsDead, @DeatDate, @EducCodeDesc, @Education, @OccuTypeDesc, @OccuCodeDesc, @OccuOthe,
    @RelaCodeDesc, @AnnuInco, @PAN, @Nationality, @ReliDesc, @LangDesc, @ResiAddr1, @ResiAddr2, @ResiAddr3,
    @ResiAddr4, @ResiCity, @ResiPinCode, @ResiCounDesc, @ResiStatDesc, @ResiStatOthers, @ResiSubAreaDesc,
    @ResiAreaCode, @ResiTeleNo, @ResiTeleExtension, @OffiAddr1, @OffiAddr2, @OffiAddr3, @OffiAddr4, @OffiCity,
    @OffiPinCode, @OffiCounDesc, @OffiStatDesc, @OffiStatOthers, @OffiSubAreaDesc, @OffiAreaCode, @OffiTeleNo,
    @OffiTeleExtension, @PersEmai, @BusiEmai, @PAName, @PersMobi, @BusiMobi, @BankName, @BankBran, @BankAccoType,
    @BankAccoNumb, @MICRNumb, @NEFTNumber, @BankAddr1, @BankAddr2, @BankAddr3, @BankAddr4, @BankStatDesc,
    @BankPinCode, @Remarks
) AS
    INSERT INTO UCTempCustBrowDeta VALUES (
        @UserId, @MembInde, @MembID, @CustID, @ShorName, @NickName, @Head, @KYC, @KRA, @IsCorpDesc, @Salutation,
        @GrouCode, @HowToAddr, @FirsName, @MiddName, @LastName, @Gender, @BirtDate, @BirtDateGree, @MarrDate,
        @Spouse, @IsDead, @DeatDate, @EducCodeDesc, @Education, @OccuTypeDesc, @OccuCodeDesc, @OccuOthe,
        @RelaCodeDesc, @AnnuInco, @PAN, @Nationality, @ReliDesc, @LangDesc, @ResiAddr1, @ResiAddr2, @ResiAddr3,
        @ResiAddr4, @ResiCity, @ResiPinCode, @ResiCounDesc, @ResiStatDesc, @ResiStatOthers, @ResiSubAreaDesc,
        @ResiAreaCode, @ResiTeleNo, @ResiTeleExtension, @OffiAddr1, @OffiAddr2, @OffiAddr3, @OffiAddr4, @OffiCity,
        @OffiPinCode, @OffiCounDesc, @OffiStatDesc, @OffiStatOthers, @OffiSubAreaDesc, @OffiAreaCode, @OffiTeleNo,
        @OffiTeleExtension, @PersEmai, @BusiEmai, @PAName, @PersMobi, @BusiMobi, @BankName, @BankBran, @BankAccoType,
        @BankAccoNumb, @MICRNumb, @NEFTNumber, @BankAddr1, @BankAddr2, @BankAddr3, @BankAddr4, @BankStatDesc,
        @BankPinCode, @Remarks
    );
