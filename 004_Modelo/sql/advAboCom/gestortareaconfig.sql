-- advAboCom: each user's visibility, grouping, width and order of a task-manager column (columna = gestortareacolumna.campoClave) in a list of a company, per side (lado).
CREATE TABLE [dbo].[gestortareaconfig] (
    [idLista] int NOT NULL,
    [columna] nvarchar(255) NOT NULL,
    [usuario] int NOT NULL,
    [numEmpresa] int NOT NULL,
    [lado] nvarchar(255) NOT NULL,
    [visible] bit NULL,
    [agrupada] int NULL,
    [ancho] int NULL,
    [orden] int NULL,
    CONSTRAINT [PK_gestortareaconfig] PRIMARY KEY CLUSTERED ([idLista] ASC, [columna] ASC, [usuario] ASC, [numEmpresa] ASC, [lado] ASC)
)
GO
