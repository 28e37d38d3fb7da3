-- advAboCom: the dashboards (cuadros de mando) of each operator (codOpe), in their order, public or not; their queries are consulta rows with idCuadroMandos; id is the identity.
CREATE TABLE [dbo].[gestorcuadro] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ruta] nvarchar(255) NULL,
    [publico] bit NOT NULL DEFAULT ((0)),
    [codOpe] int NOT NULL DEFAULT ((0)),
    [orden] int NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_gestorcuadro] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
