-- advAboUsu: the company's settings, one row (read whole with SELECT *).
CREATE TABLE [dbo].[config] (
    [ContadoresAuto] smallint NULL,
    [ContCli] int NULL,
    [INumPoder] int NULL,
    [bformacobrodefecto] bit NOT NULL DEFAULT ((0)),
    [persohono] nvarchar(255) NULL,
    [persoart] nvarchar(255) NULL,
    [persogast] nvarchar(255) NULL,
    [persoprov] nvarchar(255) NULL
)
GO
INSERT INTO [config] ([ContadoresAuto]) VALUES (1)
GO
