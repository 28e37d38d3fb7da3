-- advAboUsu: the tutoring types (tipotutoria) of a subsidised training course student (inumexp, iyear, linea, icodcli), one row per type.
CREATE TABLE [dbo].[tipoTutoriaFBonificada] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodcli] int NOT NULL,
    [tipotutoria] int NOT NULL,
    [descripcion] nvarchar(255) NULL
)
GO
