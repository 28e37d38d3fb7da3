-- advAboUsu: the fields (campo) that Word-template merge fields (camposdcto.id_field) can name; read only.
CREATE TABLE [dbo].[fielddcto] (
    [id] int NOT NULL,
    [campo] nvarchar(255) NULL,
    CONSTRAINT [PK_fielddcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
