-- advAboUsu: the third ledger of previous entries (previas 2) of each case, by case, day and line, with its accounting entry.
CREATE TABLE [dbo].[previexp2] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [dfecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    [fentradaseuro] decimal(18, 4) NULL,
    [fsalidaseuro] decimal(18, 4) NULL,
    [subusu] int NULL,
    [previrealizada] smallint NULL,
    [fecharealizada] datetime NULL,
    [FechaSeg] datetime NULL,
    [LineaSeg] int NULL,
    [Observaciones] nvarchar(max) NULL,
    [idTipoPrevia] int NULL,
    [desglosePrincipal] decimal(18, 4) NULL,
    [desgloseIntereses] decimal(18, 4) NULL,
    [desgloseCostasAbogado] decimal(18, 4) NULL,
    [desgloseCostasProcurador] decimal(18, 4) NULL,
    [ctaCajaBanco] nvarchar(255) NULL,
    [asiento] int NULL,
    [yearconta] int NULL,
    [contabilizado] smallint NULL,
    [contpar1] nvarchar(255) NULL,
    [contpar2] nvarchar(255) NULL,
    CONSTRAINT [PK_previexp2] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [dfecha] ASC, [linea] ASC)
)
GO
