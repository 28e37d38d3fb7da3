-- advAboCom: the settings shared by every company of the installation, one row (read whole with SELECT *).
CREATE TABLE [dbo].[configgenerales] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipoRutaDefecto] smallint NULL,
    CONSTRAINT [PK_configgenerales] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
INSERT INTO [configgenerales] ([tipoRutaDefecto]) VALUES (0)
GO
