-- advAboUsu: the advance payments made on an odontogram (idOdontograma), later spread over its treatments (segodontentrada); identrada is the identity.
CREATE TABLE [dbo].[odontentrada] (
    [identrada] int IDENTITY(1,1) NOT NULL,
    [idOdontograma] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [importe] decimal(18, 4) NOT NULL,
    [fecha] datetime NOT NULL,
    [codusu] int NULL,
    [formacobro] nvarchar(255) NULL,
    [ctacaja] nvarchar(255) NULL,
    CONSTRAINT [PK_odontentrada] PRIMARY KEY CLUSTERED ([identrada] ASC)
)
GO
