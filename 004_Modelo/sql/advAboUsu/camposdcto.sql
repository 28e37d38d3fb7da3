-- advAboUsu: the merge fields of each Word template (id_linedcto = linedcto.id): which field (id_field = fielddcto.id) of which table (id_tabla = tabladcto.id), in what position (indice), and whether it fills a table (itabla); id is the identity.
CREATE TABLE [dbo].[camposdcto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_linedcto] int NOT NULL,
    [id_tabla] int NOT NULL,
    [id_field] int NULL,
    [indice] int NOT NULL,
    [numero] int NULL,
    [itabla] int NULL,
    CONSTRAINT [PK_camposdcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
