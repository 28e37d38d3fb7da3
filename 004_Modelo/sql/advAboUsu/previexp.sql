-- advAboUsu: the provisions of funds and other previous entries (previas) of each case, by case, day and line, with their accounting entry (yearconta, asiento, diario).
CREATE TABLE [dbo].[previexp] (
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
    [contpar1] nvarchar(255) NULL,
    [contpar2] nvarchar(255) NULL,
    [yearconta] int NULL,
    [asiento] int NULL,
    [diario] nvarchar(255) NULL,
    CONSTRAINT [PK_previexp] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [dfecha] ASC, [linea] ASC)
)
GO
