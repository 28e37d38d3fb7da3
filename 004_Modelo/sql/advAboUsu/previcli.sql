-- advAboUsu: the client's provisions of funds and other previous entries (previas), by client, day and line; entries of a case carry inumexprelacionado/iyearrelacionado, recoveries carry icodOpor.
CREATE TABLE [dbo].[previcli] (
    [icodcli] int NOT NULL,
    [dfecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [fentradaseuro] decimal(18, 4) NULL,
    [fsalidaseuro] decimal(18, 4) NULL,
    [subusu] int NULL,
    [inumexprelacionado] int NULL,
    [iyearrelacionado] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    [Observaciones] nvarchar(max) NULL,
    [idTipoPrevia] int NULL,
    [desglosePrincipal] decimal(18, 4) NULL,
    [desgloseIntereses] decimal(18, 4) NULL,
    [desgloseCostasAbogado] decimal(18, 4) NULL,
    [desgloseCostasProcurador] decimal(18, 4) NULL,
    [ctaCajaBanco] nvarchar(255) NULL,
    [previrealizada] smallint NULL,
    [fecharealizada] datetime NULL,
    [icodOpor] int NULL,
    [contpar1] nvarchar(20) NULL,
    [contpar2] nvarchar(20) NULL,
    [asiento] int NULL,
    [diario] nvarchar(1) NULL,
    [yearconta] int NULL,
    CONSTRAINT [PK_previcli] PRIMARY KEY CLUSTERED ([icodcli] ASC, [dfecha] ASC, [linea] ASC)
)
GO
