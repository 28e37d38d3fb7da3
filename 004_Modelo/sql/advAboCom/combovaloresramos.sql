-- advAboCom: the values of the list fields (campo) of each insurance line (idramo); id is the identity.
CREATE TABLE [dbo].[combovaloresramos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idramo] int NULL,
    [campo] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_combovaloresramos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
