-- advAboUsu: the students (icodalumnos) linked to each client, keyed by client and line.
CREATE TABLE [dbo].[clialumnos] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [icodalumnos] int NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [estado4] nvarchar(255) NULL,
    [estado5] nvarchar(255) NULL,
    [estado6] nvarchar(255) NULL,
    [facturar] smallint NULL,
    [progenitor] nvarchar(255) NULL,
    CONSTRAINT [PK_clialumnos] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
