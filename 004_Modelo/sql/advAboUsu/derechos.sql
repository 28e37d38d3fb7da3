-- advAboUsu: the fee table (honorarios predefinidos), grouped by indice (or tab idPestana) in their order, keyed by indice, orden and descripcion.
CREATE TABLE [dbo].[derechos] (
    [indice] int NOT NULL,
    [orden] int NOT NULL,
    [descripcion] nvarchar(255) NOT NULL,
    [importe] decimal(18, 4) NULL,
    [origenimporte] smallint NULL,
    [campo] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [ctapreser] nvarchar(255) NULL,
    [ctaiva] nvarchar(255) NULL,
    [ctairpf] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [referencia] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [tipounidad] nvarchar(255) NULL,
    [idPestana] int NULL,
    [bmodifimporte] smallint NULL,
    CONSTRAINT [PK_derechos] PRIMARY KEY CLUSTERED ([indice] ASC, [orden] ASC, [descripcion] ASC)
)
GO
