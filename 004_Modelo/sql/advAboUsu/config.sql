-- advAboUsu: the company's settings, one row (read whole with SELECT *).
CREATE TABLE [dbo].[config] (
    [ContadoresAuto] smallint NULL,
    [ContCli] int NULL,
    [bformacobrodefecto] bit NOT NULL DEFAULT ((0))
)
GO
INSERT INTO [config] ([ContadoresAuto]) VALUES (1)
GO
