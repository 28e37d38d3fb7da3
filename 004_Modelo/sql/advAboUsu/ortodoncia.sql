-- advAboUsu: the orthodontics records of each patient (idPaciente = clientes.icodcli): date, description and user; id is the identity (the code reads the latest back as MAX(id)).
CREATE TABLE [dbo].[ortodoncia] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPaciente] int NOT NULL,
    [fecha] datetime NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [codusu] int NULL,
    CONSTRAINT [PK_ortodoncia] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
