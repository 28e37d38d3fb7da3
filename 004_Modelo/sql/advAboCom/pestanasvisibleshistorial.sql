-- advAboCom: the history tabs each operator (icodope) sees for each kind of record (tipobd), in their order; id is the identity.
CREATE TABLE [dbo].[pestanasvisibleshistorial] (
    [campo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [icodope] int NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [iorden] int NULL,
    [tipobd] int NULL,
    CONSTRAINT [PK_pestanasvisibleshistorial] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
