-- advAboCom: the fiscal years (ejercicios) of each company (icodprocu); each has its own [year]cueconta and [year]cuentas tables.
CREATE TABLE [dbo].[ejercici] (
    [icodprocu] int NOT NULL,
    [ejercici] int NOT NULL,
    [fchBloqHasta] datetime NULL,
    [cerrado] int NULL,
    [iprorrata] int NULL,
    [criteriocaja] bit NULL,
    CONSTRAINT [PK_ejercici] PRIMARY KEY CLUSTERED ([icodprocu] ASC, [ejercici] ASC)
)
GO
INSERT INTO [ejercici] ([icodprocu], [ejercici]) VALUES (1, 2024)
GO
