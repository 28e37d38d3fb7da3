-- advAboUsu: the judicial districts each court agent (procurad.icodpro = codigo) works in, numbered by line (MAX + 1).
CREATE TABLE [dbo].[partidosjudi] (
    [codigo] int NOT NULL,
    [linea] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [direccion] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [telefono] nvarchar(255) NULL,
    [email] nvarchar(255) NULL,
    [ayuntamientos] nvarchar(max) NULL,
    [serviciosComunes] nvarchar(max) NULL,
    CONSTRAINT [PK_partidosjudi] PRIMARY KEY CLUSTERED ([codigo] ASC, [linea] ASC)
)
GO
