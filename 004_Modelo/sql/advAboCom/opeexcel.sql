-- advAboCom: which operators may use each spreadsheet model (modexcel.codigo).
CREATE TABLE [dbo].[opeexcel] (
    [codmodelo] int NOT NULL,
    [codope] int NOT NULL,
    CONSTRAINT [PK_opeexcel] PRIMARY KEY CLUSTERED ([codmodelo] ASC, [codope] ASC)
)
GO
