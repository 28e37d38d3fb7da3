-- advAboUsu: the company's privacy levels (nivel; 0 is the master level), each with its password and description.
CREATE TABLE [dbo].[nivelpermisos] (
    [nivel] int NOT NULL,
    [password] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_nivelpermisos] PRIMARY KEY CLUSTERED ([nivel] ASC)
)
GO
