-- advAboCom: the companies each operator works in (an operator with none sees them all) and its worker there.
CREATE TABLE [dbo].[trabajadorOperador] (
    [icodope] int NOT NULL,
    [iempresa] int NOT NULL,
    [icodcli] int NULL,
    [usuario] int NULL,
    [subusuario] int NULL,
    [subusuagenda] int NULL,
    [subusuhoja] int NULL,
    [subusualertas] int NULL,
    [subususeg] int NULL,
    [subusuactpredef] int NULL
)
GO
